/// <summary>
/// 粒子特效的种类
/// </summary>
public enum ParticleType
{
    Acid
}
