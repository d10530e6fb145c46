/// <summary>
/// 游戏当前所在的界面状态
/// </summary>
public enum GameState
{
    Open,
    InGame,
    Pause,
    Revive,
    Fail,
    Challenge,
    Shop
}
