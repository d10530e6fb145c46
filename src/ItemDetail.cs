/// <summary>
/// 一个皮肤的数据：价格和解锁条件
/// </summary>
[System.Serializable]
public class ItemDetail
{
    public int id;
    public int price;
    public UnlockType unlockType;

    /// <summary>
    /// 解锁条件的等级，UnlockDataManager 按它取目标
    /// </summary>
    public int unlockLevel;

    /// <summary>
    /// 解锁条件文字的键
    /// </summary>
    public string unlockCondition;
}
