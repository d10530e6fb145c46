// Stand-in for the Android notification plug-in: it holds the notification rewards that are
// pending; none is, unless a test adds one.
public static class AndroidManager
{
    internal static int PendingRewards;

    /// <summary>
    /// True once for each pending notification reward.
    /// </summary>
    public static bool CheckNotify()
    {
        if (PendingRewards <= 0)
        {
            return false;
        }
        PendingRewards--;
        return true;
    }
}
