/// <summary>
/// 外环皮肤的格子
/// </summary>
public class RingSkinInfo : SkinInfo
{
}
