/// <summary>
/// 通用的小工具
/// </summary>
public static class Utils
{
    /// <summary>
    /// 秒数转为 "分:秒"，如 120 为 "2:00"
    /// </summary>
    public static string ChangeIntToTime(int time)
    {
        return time / 60 + ":" + (time % 60).ToString("00");
    }
}
