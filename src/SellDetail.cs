/// <summary>
/// 一个金币包：商店的商品 id 和得到的金币
/// </summary>
[System.Serializable]
public class SellDetail
{
    public string id;
    public long coin;
}
