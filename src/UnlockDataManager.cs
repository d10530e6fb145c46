/*
 * Tracks one saved progress int per UnlockType, loaded by OnAwake (which must run first) and
 * written through to ObscuredPrefs on every change. Each type has a row of targets per level, and
 * the getters compare progress against one target: clamped progress, a reached flag and a
 * percentage. Most events add one, but uninterrupted login keeps the highest day count seen.
 */
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 解锁条件的进度和每个等级的目标
/// </summary>
public class UnlockDataManager
{
    /// <summary>
    /// 进度ID的前缀，后接解锁条件的名字
    /// </summary>
    private readonly string m_ID_Unlock = "Unlock_ID_";

    /// <summary>
    /// 每种解锁条件（按 UnlockType 的顺序）各等级的目标
    /// </summary>
    private readonly int[][] m_Data =
    {
        new[] { 1, 3, 5, 10 },
        new[] { 2, 5, 10 },
        new[] { 2, 3, 7 },
        new[] { 2, 4, 6 },
        new[] { 1, 3, 5 },
        new[] { 1, 3, 5 }
    };

    /// <summary>
    /// 每种解锁条件的进度
    /// </summary>
    private ObscuredInt[] m_Save;

    public void OnAwake()
    {
        // The array length comes from the target table, so the table needs one row per UnlockType
        // in enum order; keys use the enum's name, such as "Unlock_ID_watch_video".
        m_Save = new ObscuredInt[m_Data.Length];
        for (int i = 0; i < m_Save.Length; i++)
        {
            m_Save[i] = ObscuredPrefs.GetInt(m_ID_Unlock + (UnlockType)i, 0);
        }
    }

    /// <summary>
    /// 看完一次视频
    /// </summary>
    public void CheckLookVideoCount()
    {
        AddProgress(UnlockType.watch_video);
    }

    /// <summary>
    /// 又登录了一天
    /// </summary>
    public void CheckTotalLoginTimes()
    {
        AddProgress(UnlockType.total_login);
    }

    /// <summary>
    /// 不间断登录的天数，保留最长的一次
    /// </summary>
    public void CheckUninterruptedLoginDays(int days)
    {
        if (days > m_Save[(int)UnlockType.uninterrupted_login])
        {
            SetProgress(UnlockType.uninterrupted_login, days);
        }
    }

    /// <summary>
    /// 第一次用上一个皮肤
    /// </summary>
    public void CheckUseSkinCount()
    {
        AddProgress(UnlockType.use_skin);
    }

    /// <summary>
    /// 复活了一次
    /// </summary>
    public void CheckUseLifeTimes()
    {
        AddProgress(UnlockType.use_life);
    }

    /// <summary>
    /// 解锁了一个皮肤
    /// </summary>
    public void CheckUnlockSkinCount()
    {
        AddProgress(UnlockType.unlock_skin);
    }

    /// <summary>
    /// 该等级的目标
    /// </summary>
    public int GetDataList(UnlockType type, int level)
    {
        // level is a zero-based index into the row, so level 3 on a three-target row throws
        // IndexOutOfRangeException.
        return m_Data[(int)type][level];
    }

    /// <summary>
    /// 对着该等级目标显示的进度，最多到目标
    /// </summary>
    public int GetSaveList(UnlockType type, int level)
    {
        return System.Math.Min(m_Save[(int)type], GetDataList(type, level));
    }

    /// <summary>
    /// 进度达到目标时为 true，皮肤可以解锁
    /// </summary>
    public bool isUnlock(UnlockType type, int level)
    {
        return m_Save[(int)type] >= GetDataList(type, level);
    }

    /// <summary>
    /// 完成的百分比，0 到 100
    /// </summary>
    public int AchievementPercent(UnlockType type, int level)
    {
        // Integer division floors: progress 2 toward target 3 gives 200 / 3 = 66. Because progress
        // is clamped first, the result never exceeds 100.
        return GetSaveList(type, level) * 100 / GetDataList(type, level);
    }

    private void AddProgress(UnlockType type)
    {
        SetProgress(type, m_Save[(int)type] + 1);
    }

    private void SetProgress(UnlockType type, int value)
    {
        m_Save[(int)type] = value;
        ObscuredPrefs.SetInt(m_ID_Unlock + type, value);
        ObscuredPrefs.Save();
    }
}
