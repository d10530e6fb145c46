/// <summary>
/// 解锁条件的种类，每种有自己的进度
/// </summary>
public enum UnlockType
{
    /// <summary>
    /// Enum order indexes UnlockDataManager's target rows and saved progress.
    /// </summary>
    watch_video,
    total_login,
    uninterrupted_login,
    use_skin,
    use_life,
    unlock_skin
}
