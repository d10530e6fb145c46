// Stand-in for the leaderboard and share services of the platform: it logs what it would show.
using UnityEngine;

public class LeaderboardManager
{
    private static readonly LeaderboardManager s_Instance = new LeaderboardManager();

    public static LeaderboardManager GetInstance()
    {
        return s_Instance;
    }

    public void ShowLeaderboard()
    {
        Debug.Log("[LeaderboardManager] leaderboard");
    }

    public void Share()
    {
        Debug.Log("[LeaderboardManager] share");
    }
}
