/// <summary>
/// 界面的种类，UIManager 按它创建界面
/// </summary>
public enum PanelType
{
    /// <summary>
    /// First member, so it is zero and the enum's default value.
    /// </summary>
    Revive,
    Fail,
    Open,
    Challenge,
    Pause,
    Skin,
    InGame,
    Level,
    ShowItems,
    Combo,
    GetItems,
    LookVideo
}
