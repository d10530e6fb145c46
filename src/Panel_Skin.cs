/*
 * Skin shop panel with four tab buttons and a close button, each forwarding its click to an Action
 * field that other code assigns. The close hook raises Skin_OnClose. The tab lists, icons, skin
 * cells, panelId and ToInGame are held for that code to read and switch. Coin, Process and AllNum
 * are write-only setters that refresh their texts at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 皮肤商店：球、外环、特效和金币四个标签
/// </summary>
public class Panel_Skin : PanelView
{
    public Action Skin_ClickClose;
    public Action Skin_ClickBallBtn;
    public Action Skin_ClickRingBtn;
    public Action Skin_ClickEffectBtn;
    public Action Skin_ClickCoinBtn;
    public Action Skin_OnClose;

    /// <summary>
    /// 从游戏中界面打开时为 true，关闭后开始游戏
    /// </summary>
    public bool ToInGame;

    /// <summary>
    /// 当前标签：0 球 1 外环 2 特效 3 金币
    /// </summary>
    public int panelId;

    /// <summary>
    /// 每个标签的列表和未选中时的图标
    /// </summary>
    public GameObject[] ItemPanel;
    public GameObject[] ItemIcon;

    public BallSkinInfo[] ballsInfo;
    public RingSkinInfo[] ringsInfo;
    public EffectSkinInfo effectsInfo;
    public SellInfo[] sellInfo;

    [SerializeField] private Button m_CloseBtn;
    [SerializeField] private Button m_BallBtn;
    [SerializeField] private Button m_RingBtn;
    [SerializeField] private Button m_EffectBtn;
    [SerializeField] private Button m_CoinBtn;
    [SerializeField] private Text m_Coin;
    [SerializeField] private Text m_Process;
    private int m_ProcessNum;
    private int m_AllNum;

    public int Coin { set { m_Coin.text = value.ToString(); } }

    /// <summary>
    /// 拥有的皮肤数，显示为 "Process/AllNum"
    /// </summary>
    public int Process
    {
        set
        {
            m_ProcessNum = value;
            // Both setters rebuild the whole text from the two stored numbers, so either can be
            // set first: Process 4 before AllNum 20 shows "4/0" and then "4/20".
            m_Process.text = m_ProcessNum + "/" + m_AllNum;
        }
    }

    public int AllNum
    {
        set
        {
            m_AllNum = value;
            m_Process.text = m_ProcessNum + "/" + m_AllNum;
        }
    }

    public override void OnAwake()
    {
        m_CloseBtn.onClick.AddListener(() => Skin_ClickClose());
        m_BallBtn.onClick.AddListener(() => Skin_ClickBallBtn());
        m_RingBtn.onClick.AddListener(() => Skin_ClickRingBtn());
        m_EffectBtn.onClick.AddListener(() => Skin_ClickEffectBtn());
        m_CoinBtn.onClick.AddListener(() => Skin_ClickCoinBtn());
    }

    protected override void OnClose()
    {
        Skin_OnClose();
    }
}
