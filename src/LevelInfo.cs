/*
 * A challenge level tile: a click on its Button calls Level_ClickLevelBtn, and UpdateInfo writes
 * the finished state and the play count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 挑战列表里的一个关卡，点击时调用 Level_ClickLevelBtn
/// </summary>
public class LevelInfo : MonoBehaviour
{
    public int id;
    public string describe;
    public bool isFinish;
    public int playTimes;
    public Action Level_ClickLevelBtn;

    [SerializeField] private Text m_State;

    private void Awake()
    {
        // Needs a Button on the same object, and Level_ClickLevelBtn must be assigned before the
        // first click.
        GetComponent<Button>().onClick.AddListener(() => Level_ClickLevelBtn());
    }

    /// <summary>
    /// 显示是否完成和玩过的次数
    /// </summary>
    public void UpdateInfo()
    {
        // For example, an unfinished level played 3 times shows 未完成 3次.
        m_State.text = (isFinish ? "已完成" : "未完成") + " " + playTimes + "次";
    }
}
