using UnityEngine;

/// <summary>
/// 所有界面的基类
/// </summary>
public class PanelView : MonoBehaviour
{
    /// <summary>
    /// 界面创建后调用一次，按钮在这里加上监听
    /// </summary>
    public virtual void OnAwake()
    {
    }

    public virtual void OnStart()
    {
    }

    /// <summary>
    /// 立即显示
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 立即隐藏
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 在其它界面之上打开，背后显示背景
    /// </summary>
    public virtual void OpenPanel()
    {
        Panel_BG.Show();
        Show();
    }

    /// <summary>
    /// 关闭界面和背景，然后通知关闭
    /// </summary>
    public void ClosePanel()
    {
        Hide();
        Panel_BG.Hide();
        OnClose();
    }

    /// <summary>
    /// 关闭后调用，有关闭回调的界面在这里调用它
    /// </summary>
    protected virtual void OnClose()
    {
    }
}
