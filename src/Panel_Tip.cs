/*
 * Shows a short tip through the static Tip call, which uses the one instance stored by Awake, so
 * Tip throws before that Awake runs. Each call replaces the text, brings the panel to the front,
 * cancels the pending hide and schedules HideTip again, so every new tip stays for the full
 * m_ShowTime.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 显示片刻的提示文字
/// </summary>
public class Panel_Tip : MonoBehaviour
{
    private static Panel_Tip s_Instance;

    [SerializeField] private Text m_Text;

    /// <summary>
    /// 提示显示的秒数
    /// </summary>
    [SerializeField] private float m_ShowTime = 2f;

    private void Awake()
    {
        s_Instance = this;
        m_Text.gameObject.SetActive(false);
    }

    public static void Tip(string text)
    {
        s_Instance.m_Text.text = text;
        s_Instance.m_Text.gameObject.SetActive(true);
        s_Instance.transform.SetAsLastSibling();
        s_Instance.CancelInvoke();
        s_Instance.Invoke("HideTip", s_Instance.m_ShowTime);
    }

    private void HideTip()
    {
        m_Text.gameObject.SetActive(false);
    }
}
