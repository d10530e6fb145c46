/// <summary>
/// 球皮肤的格子
/// </summary>
public class BallSkinInfo : SkinInfo
{
}
