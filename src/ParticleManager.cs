/*
 * Holds the player's particle and trail objects. ShowParticle names the particle after Type and
 * Color, such as "Acid_Blue", and activates it; Remove only deactivates it; ShowFollowEffect
 * switches the trail on its own.
 */
using UnityEngine;

/// <summary>
/// 玩家身上的粒子特效和跟随的拖尾
/// </summary>
public class ParticleManager : MonoBehaviour
{
    public ParticleColor Color;
    public ParticleType Type;

    /// <summary>
    /// 玩家身上的特效，显示时以种类和颜色命名
    /// </summary>
    [SerializeField] private GameObject m_Particle;
    [SerializeField] private GameObject m_FollowEffect;

    public void ShowParticle()
    {
        m_Particle.name = Type + "_" + Color;
        m_Particle.SetActive(true);
    }

    public void ShowFollowEffect(bool isShow)
    {
        m_FollowEffect.SetActive(isShow);
    }

    public void Remove()
    {
        m_Particle.SetActive(false);
    }
}
