/*
 * A Button that also carries a colour's id and whether it is bought and worn, which
 * EffectSkinInfo.UpdateShow reads.
 */
using UnityEngine.UI;

/// <summary>
/// 特效页上的一个颜色按钮
/// </summary>
public class Effect_ColorBtn : Button
{
    public int id;
    public bool isBought;
    public bool isWore;
}
