/// <summary>
/// 皮肤的种类
/// </summary>
public enum ItemType
{
    Ball,
    Ring
}
