/*
 * A popup for a gained skin or coins. ShowItem brings it to the front and fills it in. The back
 * button calls GetItems_Back and then a one-shot GetItems_OnClose.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 获得物品的弹窗：解锁的皮肤（可直接装备）或得到的金币
/// </summary>
public class Panel_GetItems : PanelView
{
    public Action GetItems_Back;
    public Action GetItems_equip;

    /// <summary>
    /// 返回后调用一次，设置了才调用
    /// </summary>
    public Action GetItems_OnClose;

    [SerializeField] private Button m_BackBtn;
    [SerializeField] private Button m_EquipBtn;
    [SerializeField] private Text m_Item;
    [SerializeField] private Text m_Context;

    /// <summary>
    /// 皮肤的解锁条件
    /// </summary>
    public string Context { set { m_Context.text = value; } }

    public override void OnAwake()
    {
        m_BackBtn.onClick.AddListener(() =>
        {
            GetItems_Back();
            // The callback is taken and cleared before it runs, so it fires only once, and a new
            // callback set inside it is kept for the next back press.
            Action onClose = GetItems_OnClose;
            GetItems_OnClose = null;
            if (onClose != null)
            {
                onClose();
            }
        });
        m_EquipBtn.onClick.AddListener(() => GetItems_equip());
    }

    /// <summary>
    /// 在最前面显示皮肤 id，或 isSkin 为 false 时显示 id 个金币
    /// </summary>
    public void ShowItem(int id, bool isSkin)
    {
        // As the last sibling it draws on top of the other panels and is listed first in the
        // screen report.
        transform.SetAsLastSibling();
        m_Item.text = isSkin ? "皮肤 " + id : "金币 +" + id;
        // In coin mode the context text and the equip button are hidden; ShowItem(500, false)
        // shows 金币 +500 with only the back button.
        m_Context.gameObject.SetActive(isSkin);
        m_EquipBtn.gameObject.SetActive(isSkin);
        Show();
    }
}
