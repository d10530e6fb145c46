/*
 * The challenge list panel. The close button calls Challenge_Close, ClosePanel ends in
 * Challenge_OnClose, and the setters write the coin count and the finished-level count, for
 * example 1/2 with one of Scene's two levels done.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 挑战关卡列表
/// </summary>
public class Panel_Challenge : PanelView
{
    public Action Challenge_Close;
    public Action Challenge_OnClose;

    public LevelInfo[] levels;

    /// <summary>
    /// 挑战失败回到列表时由 UIManager 清除
    /// </summary>
    public bool Reset;

    [SerializeField] private Button m_CloseBtn;
    [SerializeField] private Text m_Coin;
    [SerializeField] private Text m_Level;

    public int CoinText { set { m_Coin.text = value.ToString(); } }

    /// <summary>
    /// 完成的关卡数
    /// </summary>
    public int LevelText { set { m_Level.text = value + "/" + levels.Length; } }

    public override void OnAwake()
    {
        // Challenge_Close is read at click time, so it only needs to be set before the first
        // press.
        m_CloseBtn.onClick.AddListener(() => Challenge_Close());
    }

    protected override void OnClose()
    {
        // Reached through ClosePanel, so Challenge_OnClose must be assigned before the panel is
        // closed.
        Challenge_OnClose();
    }
}
