/*
 * Unlock panel for a locked skin: callers fill the public fields, then OpenPanel builds the
 * condition text and price and chooses whether the video button shows before the base opens the
 * panel. The buttons and close hook only call Action fields assigned elsewhere, and ID, itemType,
 * IsLookVideo and IsEffectPanel are stored only for that code.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 锁住的皮肤的解锁界面：条件、进度和价格，可用金币购买或看视频增加进度
/// </summary>
public class Panel_ShowItems : PanelView
{
    public Action ShowItems_back;
    public Action ShowItems_buy;
    public Action ShowItems_Video;
    public Action ShowItems_OnClose;

    public int ID;

    /// <summary>
    /// 解锁条件文字的键，Number 填入其中的 {0}
    /// </summary>
    public string Describe;
    public string Number;
    public int Price;
    public ItemType itemType;
    public bool IsLookVideo;
    public bool IsEffectPanel;

    [SerializeField] private Button m_BackBtn;
    [SerializeField] private Button m_BuyBtn;
    [SerializeField] private Button m_VideoBtn;
    [SerializeField] private Text m_Describe;
    [SerializeField] private Text m_Process;
    [SerializeField] private Text m_Price;

    /// <summary>
    /// 进度，如 "2/5"
    /// </summary>
    public string Process { set { m_Process.text = value; } }

    public override void OnAwake()
    {
        m_BackBtn.onClick.AddListener(() => ShowItems_back());
        m_BuyBtn.onClick.AddListener(() => ShowItems_buy());
        m_VideoBtn.onClick.AddListener(() => ShowItems_Video());
    }

    public override void OpenPanel()
    {
        // string.Format gets one argument, so a looked-up text without {0} ignores Number, while
        // one that uses {1} or higher throws FormatException.
        m_Describe.text = string.Format(LanguageMananger.Get(Describe), Number);
        m_Price.text = Price.ToString();
        // A finished video only adds to a watch-video unlock, so the video button shows for that
        // condition alone.
        m_VideoBtn.gameObject.SetActive(Describe == UnlockType.watch_video.ToString());
        base.OpenPanel();
    }

    protected override void OnClose()
    {
        ShowItems_OnClose();
    }
}
