/*
 * Shop skin cell whose click goes to Item_OnClick, which is read at click time. Outside code sets
 * the detail and the four flags, then calls UpdateInfo to pick the state label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商店里的一个皮肤格子，点击时调用 Item_OnClick
/// </summary>
public class SkinInfo : MonoBehaviour
{
    public ItemDetail m_Detail;
    public Action Item_OnClick;
    public bool m_IsBought;
    public bool m_IsUnLocked;
    public bool m_IsChecked;
    public bool m_IsWore;

    [SerializeField] private Text m_State;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => Item_OnClick());
    }

    /// <summary>
    /// 显示装备中、新皮肤（拥有但还没看过）、已拥有，或锁住时的价格
    /// </summary>
    public void UpdateInfo()
    {
        if (m_IsWore)
        {
            m_State.text = "装备中";
        }
        else if (!m_IsBought && !m_IsUnLocked)
        {
            m_State.text = m_Detail.price.ToString();
        }
        else if (!m_IsChecked)
        {
            // Reached only for a bought or unlocked skin, so m_IsChecked has no effect on a locked
            // one, which keeps showing its price.
            m_State.text = "新";
        }
        else
        {
            m_State.text = "已拥有";
        }
    }
}
