/*
 * Looks up interface text by key in a fixed table; the unlock-condition texts have a {0}
 * placeholder for the target.
 */
using System.Collections.Generic;

/// <summary>
/// 按键取界面文字
/// </summary>
public static class LanguageMananger
{
    /// <summary>
    /// 每种解锁条件的文字，{0} 为目标
    /// </summary>
    private static readonly Dictionary<string, string> s_Texts = new Dictionary<string, string>
    {
        { "watch_video", "观看{0}次视频" },
        { "total_login", "累计登录{0}天" },
        { "uninterrupted_login", "连续登录{0}天" },
        { "use_skin", "使用{0}个皮肤" },
        { "use_life", "复活{0}次" },
        { "unlock_skin", "解锁{0}个皮肤" }
    };

    /// <summary>
    /// 键的文字，表里没有时为键本身
    /// </summary>
    public static string Get(string key)
    {
        string text;
        // An unknown key returns itself, so "abc" gives "abc"; a null key makes TryGetValue throw.
        return s_Texts.TryGetValue(key, out text) ? text : key;
    }
}
