/// <summary>
/// 一个界面的预制体、种类和延迟加载时间
/// </summary>
[System.Serializable]
public class PanelDetail
{
    public PanelView panel;
    public PanelType type;
    /// <summary>
    /// Load delay in seconds; Scene sets it to 0 or 1.
    /// </summary>
    public float delayTime;
    public bool isLoadDone;
}
