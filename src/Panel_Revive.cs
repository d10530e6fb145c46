/*
 * Revive countdown: OnOpenPanel resets the time left to m_ReviveTime, shows it and shows the
 * panel, then each Update lowers it by scaled frame time. When it first reaches zero,
 * Revive_OnReviveEnd fires once and later Updates return early until the next open.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 复活界面：倒计时内看视频复活，或跳过重新开始
/// </summary>
public class Panel_Revive : PanelView
{
    public Action Revive_ReviveEvent;
    public Action Revive_ContinueGame;
    public Action Revive_OnReviveEnd;

    [SerializeField] private Button m_ReviveBtn;
    [SerializeField] private Button m_SkipBtn;
    [SerializeField] private Text m_Time;

    /// <summary>
    /// 倒计时的秒数
    /// </summary>
    [SerializeField] private float m_ReviveTime = 5f;
    private float m_TimeLeft;

    public override void OnAwake()
    {
        m_ReviveBtn.onClick.AddListener(() => Revive_ReviveEvent());
        m_SkipBtn.onClick.AddListener(() => Revive_ContinueGame());
    }

    /// <summary>
    /// 显示界面并开始倒计时
    /// </summary>
    public void OnOpenPanel()
    {
        m_TimeLeft = m_ReviveTime;
        // Rounded up, so 4.2 seconds left shows "5", and "0" appears only once time has run out.
        m_Time.text = Mathf.CeilToInt(m_TimeLeft).ToString();
        Show();
    }

    private void Update()
    {
        // m_TimeLeft starts at 0, so nothing counts down before the first OnOpenPanel; with
        // timeScale 0, deltaTime is 0 and the countdown stands still.
        if (m_TimeLeft <= 0f)
        {
            return;
        }
        m_TimeLeft -= Time.deltaTime;
        m_Time.text = Mathf.CeilToInt(m_TimeLeft).ToString();
        if (m_TimeLeft <= 0f)
        {
            Revive_OnReviveEnd();
        }
    }
}
