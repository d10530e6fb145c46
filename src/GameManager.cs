/*
 * Stores static references to the managers on its own object, then runs a two-phase start: OnAwake
 * for SaveManager, then OnAwake for every other IManager, then OnStart for all of them, and
 * finally opens the main panel. Every manager must sit on the GameManager's object, because each
 * one is found with GetComponent.
 */
using UnityEngine;

/// <summary>
/// 游戏入口：找到同一物体上的管理器，按顺序唤醒它们，然后显示主界面
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public static SaveManager SaveManager;
    public static UIManager UIManager;
    public static StageManager StageManager;
    public static PlayerManager PlayerManager;
    public static CameraManager CameraManager;
    public static ParticleManager ParticleManager;
    public static SoundManager soundManager;
    public static GameState gameState;

    /// <summary>
    /// 锁住的皮肤是打开解锁条件界面（true），还是直接用金币购买（false）
    /// </summary>
    public bool IsUseAchievement = true;

    private void Awake()
    {
        Instance = this;
        SaveManager = GetComponent<SaveManager>();
        UIManager = GetComponent<UIManager>();
        StageManager = GetComponent<StageManager>();
        PlayerManager = GetComponent<PlayerManager>();
        CameraManager = GetComponent<CameraManager>();
        ParticleManager = GetComponent<ParticleManager>();
        soundManager = GetComponent<SoundManager>();
        // SaveManager 先唤醒：其它管理器都要读取存档
        IManager[] managers = GetComponents<IManager>();
        SaveManager.OnAwake();
        foreach (IManager manager in managers)
        {
            if (manager != SaveManager)
            {
                manager.OnAwake();
            }
        }
        // OnStart runs only after every OnAwake, so in OnStart any manager can use data another
        // manager loaded.
        foreach (IManager manager in managers)
        {
            manager.OnStart();
        }
        UIManager.OpenOpenPanel();
    }
}
