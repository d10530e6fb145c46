/*
 * Shows one challenge level's number and description, which OpenPanel copies from id and describe
 * before the base opens the panel, so callers must set those fields first. Both buttons and the
 * close hook only call Action fields that other code assigns.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 一个挑战关卡的说明和开始按钮
/// </summary>
public class Panel_Level : PanelView
{
    public Action Level_ClickBack;
    public Action Level_ClickStart;
    public Action Level_OnClose;

    public int id;
    public string describe;

    /// <summary>
    /// 为 true 时关闭回到挑战列表；开始关卡前清除，每次打开时重新为 true
    /// </summary>
    public bool IsStart = true;

    [SerializeField] private Button m_BackBtn;
    [SerializeField] private Button m_StartBtn;
    [SerializeField] private Text m_Id;
    [SerializeField] private Text m_Describe;

    public override void OnAwake()
    {
        // The lambda reads the field at click time, so a handler assigned after OnAwake is still
        // the one called.
        m_BackBtn.onClick.AddListener(() => Level_ClickBack());
        m_StartBtn.onClick.AddListener(() => Level_ClickStart());
    }

    public override void OpenPanel()
    {
        IsStart = true;
        m_Id.text = id.ToString();
        m_Describe.text = describe;
        base.OpenPanel();
    }

    protected override void OnClose()
    {
        if (IsStart)
        {
            Level_OnClose();
        }
    }
}
