/*
 * Starts and resumes a run. StartGame resets time scale, start time, coins and the game-over flag,
 * shows the stage, sets the shared game state, and counts a play only for challenge levels.
 * ContinueGame keeps the run's coins and start time. GameTime comes from realtimeSinceStartup, so
 * timeScale does not affect it. SetInfo puts the player, in the saved skin, at the stage's origin.
 */
using UnityEngine;

/// <summary>
/// 一局游戏的状态：关卡、开始时间、本局金币和是否结束
/// </summary>
public class StageManager : MonoBehaviour
{
    /// <summary>
    /// 关卡的物体，游戏时显示
    /// </summary>
    public GameObject StageLayer;

    /// <summary>
    /// 本局开始的时刻
    /// </summary>
    public float GameTime { get; private set; }

    /// <summary>
    /// 本局得到的金币
    /// </summary>
    public int GameCoin { get; set; }

    public bool isGameOver { get; set; }

    /// <summary>
    /// 开始一局：level 为 0 时是无尽模式，否则是那个挑战关卡
    /// </summary>
    public void StartGame(int level)
    {
        Time.timeScale = 1.0f;
        GameTime = Time.realtimeSinceStartup;
        GameCoin = 0;
        isGameOver = false;
        StageLayer.SetActive(true);
        GameManager.gameState = GameState.InGame;
        // Endless mode passes 0, so only positive ids reach PlayLevel; a negative level is not
        // counted either.
        if (level > 0)
        {
            GameManager.SaveManager.shopDataManager.PlayLevel(level);
        }
    }

    /// <summary>
    /// 复活后继续这一局，并记下用了一次二次机会
    /// </summary>
    public void ContinueGame()
    {
        isGameOver = false;
        GameManager.gameState = GameState.InGame;
        GameManager.SaveManager.ChangeSecondChance();
    }

    /// <summary>
    /// 把穿着当前皮肤的玩家放回关卡，给特效预览用
    /// </summary>
    public void SetInfo()
    {
        GameManager.PlayerManager.CheckPlayerSprite(GameManager.SaveManager.playerSkin);
        GameManager.PlayerManager.player.SetParent(StageLayer.transform, false);
        GameManager.PlayerManager.player.localPosition = Vector3.zero;
    }
}
