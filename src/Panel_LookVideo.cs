/*
 * Coin-for-video panel whose back button, video button and close hook each only call an Action
 * field assigned elsewhere. IsLookVideo and IsBackToSkin are stored here for that code to read,
 * since nothing in this class reads them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 金币不够时打开：看视频得到金币
/// </summary>
public class Panel_LookVideo : PanelView
{
    public Action LookVideo_back;
    public Action LookVideo_Video;
    public Action LookVideo_OnClose;

    /// <summary>
    /// 从特效商店打开，关闭时要重新打开预览相机
    /// </summary>
    public bool IsLookVideo;

    /// <summary>
    /// 关闭后回到商店（true）或解锁界面（false）
    /// </summary>
    public bool IsBackToSkin;

    [SerializeField] private Button m_BackBtn;
    [SerializeField] private Button m_VideoBtn;

    public override void OnAwake()
    {
        m_BackBtn.onClick.AddListener(() => LookVideo_back());
        m_VideoBtn.onClick.AddListener(() => LookVideo_Video());
    }

    protected override void OnClose()
    {
        LookVideo_OnClose();
    }
}
