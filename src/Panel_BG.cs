/*
 * Shows and hides the single background object through a static instance set in Awake, so Show and
 * Hide need that Awake to have run first.
 */
using UnityEngine;

/// <summary>
/// 打开的界面背后的背景
/// </summary>
public class Panel_BG : MonoBehaviour
{
    private static Panel_BG s_Instance;

    private void Awake()
    {
        s_Instance = this;
    }

    public static void Show()
    {
        s_Instance.gameObject.SetActive(true);
    }

    public static void Hide()
    {
        s_Instance.gameObject.SetActive(false);
    }

    /// <summary>
    /// 隐藏背景，show 为 true 时重新显示 panel
    /// </summary>
    public static void HideSecondary(PanelView panel, bool show)
    {
        // The background is always hidden; the panel is shown again only when show is true.
        Hide();
        if (show)
        {
            panel.Show();
        }
    }
}
