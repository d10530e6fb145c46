/*
 * Pause panel that forwards its five buttons to Action fields assigned elsewhere and shows music
 * and vibration states worded as on the main menu. StopTime is only held here for other code. On
 * close, Pause_OnClose is raised only while IsOpen is set, and the flag is cleared first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 暂停界面：继续、重玩、回主界面、音乐和震动
/// </summary>
public class Panel_Pause : PanelView
{
    public Action Pause_ContinueGame;
    public Action Pause_ReplayGame;
    public Action Pause_MusicControl;
    public Action Pause_VibrationControl;
    public Action Pause_Main;
    public Action Pause_OnClose;

    /// <summary>
    /// 暂停的时刻，继续后为暂停的总时长
    /// </summary>
    public float StopTime;

    /// <summary>
    /// 为 true 时关闭界面回到主界面
    /// </summary>
    public bool IsOpen;

    [SerializeField] private Button m_ContinueBtn;
    [SerializeField] private Button m_ReplayBtn;
    [SerializeField] private Button m_MusicBtn;
    [SerializeField] private Button m_VibrationBtn;
    [SerializeField] private Button m_MainBtn;
    [SerializeField] private Text m_Music;
    [SerializeField] private Text m_Vibration;

    public bool isMute { set { m_Music.text = value ? "关" : "开"; } }

    public bool isShakeMobile { set { m_Vibration.text = value ? "开" : "关"; } }

    public override void OnAwake()
    {
        m_ContinueBtn.onClick.AddListener(() => Pause_ContinueGame());
        m_ReplayBtn.onClick.AddListener(() => Pause_ReplayGame());
        m_MusicBtn.onClick.AddListener(() => Pause_MusicControl());
        m_VibrationBtn.onClick.AddListener(() => Pause_VibrationControl());
        m_MainBtn.onClick.AddListener(() => Pause_Main());
    }

    protected override void OnClose()
    {
        // 只回主界面一次，下次暂停后继续游戏时不再回去
        if (IsOpen)
        {
            // Clearing before the call means a handler that closes the panel again, or any later
            // close, does not raise Pause_OnClose a second time.
            IsOpen = false;
            Pause_OnClose();
        }
    }
}
