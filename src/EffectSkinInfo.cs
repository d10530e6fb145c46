/*
 * Drives the shop's effects tab. Awake routes its four buttons to the action fields. UpdateBtn
 * shows one Effect_TypePanel page and remembers it, and UpdateShow sets the buy and equip buttons
 * and the state text from the selected colour button on that page. UpdateShow needs that page's
 * ColorBtn to be set first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商店的特效标签：特效页、翻页、购买和装备
/// </summary>
public class EffectSkinInfo : MonoBehaviour
{
    /// <summary>
    /// 每种特效一页
    /// </summary>
    public Effect_TypePanel[] type;

    /// <summary>
    /// 每个特效的价格
    /// </summary>
    public int Price;

    /// <summary>
    /// 选中的特效的 id、种类和颜色
    /// </summary>
    public int ID;
    public ParticleType CurrentType;
    public ParticleColor CurrentColor;

    public Action Effect_Buy;
    public Action Effect_Equip;
    public Action Effect_Left;
    public Action Effect_Right;

    [SerializeField] private Button m_BuyBtn;
    [SerializeField] private Button m_EquipBtn;
    [SerializeField] private Button m_LeftBtn;
    [SerializeField] private Button m_RightBtn;
    [SerializeField] private Text m_State;
    /// <summary>
    /// The page index set by UpdateBtn and read by UpdateShow; it is 0 until UpdateBtn is called.
    /// </summary>
    private int m_Page;

    private void Awake()
    {
        // The lambdas read the action fields at click time, so actions assigned after Awake still
        // take effect, as long as they are set before the first press.
        m_BuyBtn.onClick.AddListener(() => Effect_Buy());
        m_EquipBtn.onClick.AddListener(() => Effect_Equip());
        m_LeftBtn.onClick.AddListener(() => Effect_Left());
        m_RightBtn.onClick.AddListener(() => Effect_Right());
    }

    /// <summary>
    /// 只显示第 page 页
    /// </summary>
    public void UpdateBtn(int page)
    {
        m_Page = page;
        // A page outside the range of type hides every page.
        for (int i = 0; i < type.Length; i++)
        {
            type[i].gameObject.SetActive(i == page);
        }
    }

    /// <summary>
    /// 按选中的颜色显示购买、装备或装备中
    /// </summary>
    public void UpdateShow()
    {
        Effect_ColorBtn button = type[m_Page].ColorBtn;
        m_BuyBtn.gameObject.SetActive(!button.isBought);
        m_EquipBtn.gameObject.SetActive(button.isBought && !button.isWore);
        // Worn takes priority over bought; an unbought colour shows the price, for example 100 as
        // set in Scene.
        m_State.text = button.isWore ? "装备中" : button.isBought ? "已拥有" : Price.ToString();
    }
}
