// Stand-in for the anti-cheat asset's obscured types (namespace CodeStage.AntiCheat.ObscuredTypes):
// the values behave as the plain int, bool and string they hold, and ObscuredPrefs keeps them
// through PlayerPrefs. The hiding of values in memory and on disk is not rebuilt.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        /// <summary>
        /// Held as a plain int, whereas the anti-cheat ObscuredInt keeps an encrypted value with a
        /// random key in memory.
        /// </summary>
        private int m_Value;

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt { m_Value = value };
        }

        public static implicit operator int(ObscuredInt value)
        {
            return value.m_Value;
        }

        public static ObscuredInt operator ++(ObscuredInt value)
        {
            return value.m_Value + 1;
        }

        public override string ToString()
        {
            return m_Value.ToString();
        }
    }

    public struct ObscuredBool
    {
        private bool m_Value;

        public static implicit operator ObscuredBool(bool value)
        {
            return new ObscuredBool { m_Value = value };
        }

        public static implicit operator bool(ObscuredBool value)
        {
            return value.m_Value;
        }
    }

    public sealed class ObscuredString
    {
        private readonly string m_Value;

        private ObscuredString(string value)
        {
            m_Value = value;
        }

        public static implicit operator ObscuredString(string value)
        {
            return value == null ? null : new ObscuredString(value);
        }

        public static implicit operator string(ObscuredString value)
        {
            return (object)value == null ? null : value.m_Value;
        }

        public static bool operator ==(ObscuredString a, ObscuredString b)
        {
            return (string)a == (string)b;
        }

        public static bool operator !=(ObscuredString a, ObscuredString b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredString && this == (ObscuredString)obj;
        }

        public override int GetHashCode()
        {
            return m_Value.GetHashCode();
        }

        public override string ToString()
        {
            return m_Value;
        }
    }

    public static class ObscuredPrefs
    {
        /// <summary>
        /// Keys and values go to PlayerPrefs unchanged, whereas the anti-cheat ObscuredPrefs stores
        /// them encrypted.
        /// </summary>
        public static int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public static bool GetBool(string key, bool defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
        }

        public static string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public static void Save()
        {
            PlayerPrefs.Save();
        }
    }
}
