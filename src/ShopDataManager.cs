/*
 * Keeps four sets of ids (bought, unlocked, checked, finished levels). OnAwake loads each set into
 * memory from a comma-joined string in ObscuredPrefs, so it must run before any check or add.
 * Adding a new id updates the list and saves the whole string at once, while checks only search
 * memory. Level play counts are separate ints, one key per level, read and written straight
 * through ObscuredPrefs.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 物品的购买、解锁和查看记录，以及挑战关卡的完成和游玩次数
/// </summary>
public class ShopDataManager
{
    private readonly string m_ID_Bought = "Shop_ID_Bought";
    private readonly string m_ID_Unlock = "Shop_ID_Unlock";
    private readonly string m_ID_Checked = "Shop_ID_Checked";
    private readonly string m_ID_LevelFinish = "Shop_ID_LevelFinish";

    /// <summary>
    /// 关卡游玩次数ID的前缀，后接关卡 id
    /// </summary>
    private readonly string m_ID_LevelPlayed = "Shop_ID_LevelPlayed_";

    private List<int> m_Bought;
    private List<int> m_Unlock;
    private List<int> m_Checked;
    private List<int> m_LevelFinish;

    public void OnAwake()
    {
        m_Bought = Load(m_ID_Bought);
        m_Unlock = Load(m_ID_Unlock);
        m_Checked = Load(m_ID_Checked);
        m_LevelFinish = Load(m_ID_LevelFinish);
    }

    public void BuySkin(int id)
    {
        Add(m_Bought, m_ID_Bought, id);
    }

    public bool CheckIsBought(int id)
    {
        return m_Bought.Contains(id);
    }

    public void SetUnlock(int id)
    {
        Add(m_Unlock, m_ID_Unlock, id);
    }

    public bool CheckIsUnlock(int id)
    {
        return m_Unlock.Contains(id);
    }

    /// <summary>
    /// 玩家已经看过这个物品，不再算作新物品
    /// </summary>
    public void SetChecked(int id)
    {
        Add(m_Checked, m_ID_Checked, id);
    }

    public bool CheckIsChecked(int id)
    {
        return m_Checked.Contains(id);
    }

    public void FinishLevel(int id)
    {
        Add(m_LevelFinish, m_ID_LevelFinish, id);
    }

    public bool CheckLevelIsFinish(int id)
    {
        return m_LevelFinish.Contains(id);
    }

    /// <summary>
    /// 开始了一次这个关卡
    /// </summary>
    public void PlayLevel(int id)
    {
        // The saved count plus one is written, so a level played twice becomes 3, and a level
        // never played starts from the default 0.
        ObscuredPrefs.SetInt(m_ID_LevelPlayed + id, CheckLevelIsPlayed(id) + 1);
        ObscuredPrefs.Save();
    }

    /// <summary>
    /// 这个关卡玩过的次数
    /// </summary>
    public int CheckLevelIsPlayed(int id)
    {
        return ObscuredPrefs.GetInt(m_ID_LevelPlayed + id, 0);
    }

    private static List<int> Load(string key)
    {
        List<int> ids = new List<int>();
        // An unset key gives an empty string, which Split turns into one empty item that is
        // skipped, so a new save loads as an empty list; an item that is not a number makes
        // int.Parse throw.
        foreach (string id in ObscuredPrefs.GetString(key, string.Empty).Split(','))
        {
            if (id != string.Empty)
            {
                ids.Add(int.Parse(id));
            }
        }
        return ids;
    }

    private static void Add(List<int> ids, string key, int id)
    {
        // A duplicate id returns before any write; ids 3 then 7 are saved as "3,7".
        if (ids.Contains(id))
        {
            return;
        }
        ids.Add(id);
        ObscuredPrefs.SetString(key, string.Join(",", ids));
        ObscuredPrefs.Save();
    }
}
