/*
 * One effect page with six colour buttons. When a button is clicked, it records itself as the
 * selected button, writes its colour and id into the shared EffectSkinInfo, and then calls
 * Btn_Click, which must already be assigned.
 */
using System;
using UnityEngine;

/// <summary>
/// 一种特效的页面和它的六个颜色按钮
/// </summary>
public class Effect_TypePanel : MonoBehaviour
{
    public ParticleType ClickType;
    public Effect_ColorBtn m_Blue;
    public Effect_ColorBtn m_Green;
    public Effect_ColorBtn m_Modular;
    public Effect_ColorBtn m_Purple;
    public Effect_ColorBtn m_Red;
    public Effect_ColorBtn m_Yellow;

    /// <summary>
    /// 选中的颜色
    /// </summary>
    public Effect_ColorBtn ColorBtn;

    /// <summary>
    /// 选了一个颜色之后调用
    /// </summary>
    public Action Btn_Click;

    [SerializeField] private EffectSkinInfo m_EffectInfo;

    private void Awake()
    {
        // Array position i becomes ParticleColor i, so Blue maps to 0 and Yellow to 5; reordering
        // this array changes which colour each button sets.
        Effect_ColorBtn[] buttons = { m_Blue, m_Green, m_Modular, m_Purple, m_Red, m_Yellow };
        for (int i = 0; i < buttons.Length; i++)
        {
            // The values are copied into loop-local variables so that each lambda captures its own
            // button and colour rather than the shared i.
            Effect_ColorBtn button = buttons[i];
            ParticleColor color = (ParticleColor)i;
            button.onClick.AddListener(() =>
            {
                ColorBtn = button;
                m_EffectInfo.CurrentColor = color;
                m_EffectInfo.ID = button.id;
                Btn_Click();
            });
        }
    }
}
