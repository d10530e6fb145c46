/// <summary>
/// 连击提示界面
/// </summary>
public class Panel_Combo : PanelView
{
}
