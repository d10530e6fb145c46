/*
 * The failure screen. Its four buttons forward to action fields, UpdateScore and GetCoin write the
 * numbers, and OpenPanel re-arms the double-coin button and IsContinueGame before showing the
 * panel over the background. ClosePanel calls OnClose, which calls Fail_OnClose only while
 * IsContinueGame is still true, so clearing the flag before closing keeps Fail_OnClose from
 * running.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 失败界面：分数、本局金币、双倍金币、重玩、分享和回主界面
/// </summary>
public class Panel_Fail : PanelView
{
    public Action Fail_ReplayGameEvent;
    public Action Fail_Share;
    public Action Fail_ReturnToMain;
    public Action Fail_GetDoubleCoin;
    public Action Fail_OnClose;

    /// <summary>
    /// 看视频双倍金币
    /// </summary>
    public Button m_doubleCoinBtn;

    /// <summary>
    /// 为 true 时关闭界面回到主界面；每次打开时设置
    /// </summary>
    public bool IsContinueGame;

    [SerializeField] private Button m_ReplayBtn;
    [SerializeField] private Button m_ShareBtn;
    [SerializeField] private Button m_HomeBtn;
    [SerializeField] private Text m_Score;
    [SerializeField] private Text m_TopScore;
    [SerializeField] private Text m_Coin;

    /// <summary>
    /// 本局得到的金币
    /// </summary>
    public int GetCoin { set { m_Coin.text = value.ToString(); } }

    public override void OnAwake()
    {
        m_ReplayBtn.onClick.AddListener(() => Fail_ReplayGameEvent());
        m_ShareBtn.onClick.AddListener(() => Fail_Share());
        m_HomeBtn.onClick.AddListener(() => Fail_ReturnToMain());
        m_doubleCoinBtn.onClick.AddListener(() => Fail_GetDoubleCoin());
    }

    public void UpdateScore(int currentScores, int topScores)
    {
        m_Score.text = currentScores.ToString();
        m_TopScore.text = topScores.ToString();
    }

    public override void OpenPanel()
    {
        // Reset on every open, so a flag cleared during the last visit does not carry over.
        IsContinueGame = true;
        // The double-coin button is shown again on every open, whatever hid it last time.
        m_doubleCoinBtn.gameObject.SetActive(true);
        base.OpenPanel();
    }

    protected override void OnClose()
    {
        // When the flag was cleared, the close does nothing beyond hiding the panel and the
        // background.
        if (IsContinueGame)
        {
            Fail_OnClose();
        }
    }
}
