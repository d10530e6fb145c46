/// <summary>
/// 由 GameManager 按顺序唤醒的管理器
/// </summary>
public interface IManager
{
    /// <summary>
    /// 读取数据、创建对象
    /// </summary>
    void OnAwake();

    /// <summary>
    /// 所有管理器都 OnAwake 之后调用
    /// </summary>
    void OnStart();
}
