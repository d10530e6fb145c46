/// <summary>
/// 粒子特效的颜色，与特效页的六个颜色按钮同序
/// </summary>
public enum ParticleColor
{
    Blue,
    Green,
    Modular,
    Purple,
    Red,
    Yellow
}
