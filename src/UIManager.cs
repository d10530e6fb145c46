/*
 * Loads every UI panel prefab under one parent transform, connects each panel's callback delegates
 * to handlers in this class, and moves the game between the main, challenge, shop, in-game, pause,
 * revive and fail screens. OnAwake records a start time, creates the background, then runs
 * LoadPanel once and again every 0.1 s, which instantiates each PanelDetail whose delayTime has
 * passed since that start. Until its entry loads, each panel field is null. OnStart caches the
 * save and shop managers, which most handlers dereference, so it has to run before any of them.
 * Shared state includes the achievement queue (two parallel lists walked by index_id),
 * m_UnlockLevel, which links the item popup to its video reward, and the saved gold, skins and
 * settings that are pushed into whichever panels show them. Ads, purchases and analytics go
 * through MobileManager callbacks, so part of the work happens later, inside those callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Acts as the game's UI manager: OnAwake and OnStart are its entry points, Start sets up the daily
/// gift button, and Update polls for notification rewards on every frame.
/// </summary>
public class UIManager : MonoBehaviour, IManager
{
    /// <summary>
    /// Background prefab. It is instantiated once, and later code reaches the copy only through
    /// Panel_BG's static Show, Hide and HideSecondary calls.
    /// </summary>
    [SerializeField] private Panel_BG m_PanelBackground;
    /// <summary>
    /// Parent of every instantiated panel. Sibling order under it decides which UI draws on top, so
    /// the reward popup is moved last before it shows.
    /// </summary>
    [SerializeField] private Transform m_Panel;
    [SerializeField] private CanvasScaler m_UICanvasScaler;
    /// <summary>
    /// One entry per panel prefab, holding its type, its delay in seconds after OnAwake, and a
    /// loaded flag. Once loaded, the entry's panel field refers to the scene instance instead of
    /// the prefab.
    /// </summary>
    [SerializeField] private PanelDetail[] m_Panels;
    /// <summary>
    /// These panel references are filled in by CreatePanel when the matching type loads, and stay
    /// null before that.
    /// </summary>
    private Panel_Open m_OpenPanel;
    private Panel_Pause m_PausePanel;
    private Panel_InGame m_InGamePanel;
    private Panel_Challenge m_ChallengePanel;
    private Panel_Skin m_SkinPanel;
    private Panel_Level m_LevelPanel;
    private Panel_ShowItems m_ShowItemsPanel;
    private Panel_Combo m_ComboPanel;
    private Panel_GetItems m_GetItemsPanel;
    private Panel_LookVideo m_lookVideoPanel;
    private Panel_Fail m_FailPanel;
    private Panel_Revive m_RevivePanel;
    /// <summary>
    /// Realtime clock value taken in OnAwake. Each panel's delayTime is measured from it.
    /// </summary>
    private float m_StartTime;
    private SaveManager m_SaveManager;
    private ShopDataManager m_shopDataManager;
    /// <summary>
    /// Position in the achievement queue of the entry currently shown by the GetItems panel.
    /// </summary>
    private int index_id;
    /// <summary>
    /// Parallel to m_AchievementListContext. Entry i of each describes the same unlocked skin: its
    /// id here and its formatted unlock text there.
    /// </summary>
    List<int> m_AchievementListId = new List<int>();
    List<string> m_AchievementListContext = new List<string>();
    /// <summary>
    /// Seconds left on the gift countdown. Start sets it to 120 and CountTime lowers it by one per
    /// tick.
    /// </summary>
    public int _currentTime;
    /// <summary>
    /// Unscaled seconds gathered since the last notification poll. It is compared against
    /// ShowAdsNotify.
    /// </summary>
    public float runTimeNotif;
    private readonly float ShowAdsNotify = 1.0f;
    /// <summary>
    /// Unlock level of the item most recently opened in the ShowItems popup. The popup's video
    /// reward reads its watch_video progress at this level.
    /// </summary>
    private int m_UnlockLevel;

    public CanvasScaler UI
    {
        get
        {
            return m_UICanvasScaler;
        }
    }
    public float referencePixelsPerUnit
    {
        get
        {
            return m_UICanvasScaler.referencePixelsPerUnit;
        }
    }
    /// <summary>
    /// This and the panel accessors below return the stored instance directly, so each one is null
    /// until its PanelDetail has loaded.
    /// </summary>
    public Panel_Pause PausePanel
    {
        get
        {
            return m_PausePanel;
        }
    }
    public Panel_InGame InGamePanel
    {
        get
        {
            return m_InGamePanel;
        }
    }
    public Panel_Challenge ChallengePanel
    {
        get
        {
            return m_ChallengePanel;
        }
    }
    public Panel_Skin SkinPanel
    {
        get
        {
            return m_SkinPanel;
        }
    }
    public Panel_Level LevelPanel
    {
        get
        {
            return m_LevelPanel;
        }
    }
    public Panel_ShowItems ShowItemsPanel
    {
        get
        {
            return m_ShowItemsPanel;
        }
    }
    public Panel_Combo ComboPanel
    {
        get
        {
            return m_ComboPanel;
        }
    }
    public Panel_GetItems GetItemsPanel
    {
        get
        {
            return m_GetItemsPanel;
        }
    }
    public Panel_LookVideo LookVideoPanel
    {
        get
        {
            return m_lookVideoPanel;
        }
    }
    public void OnAwake()
    {
        // Taken before any panel loads, so panels with a delay of zero or less load in the first
        // LoadPanel call below.
        m_StartTime = Time.realtimeSinceStartup;
        //  加载背景.
        LoadBackgroundPanel();
        //  加载主界面.
        LoadPanel();
        //  延迟加载界面.
        InvokeRepeating("LoadPanel", 0.0f, 0.1f);
    }
    private void Start()
    {
        // Two minutes of countdown. CountTime shows 119 on its first tick, so the button becomes
        // claimable after 120 ticks.
        _currentTime = 120;
        // This dereferences m_OpenPanel, so it relies on the Open panel having loaded before Start
        // runs. When IsOverTime is 1 the countdown is skipped: the button shows the claimable
        // text, and it is hidden only when NewDayPlayTime is also 1.
        if (GameManager.SaveManager.IsOverTime == 1)
        {
            m_OpenPanel.m_giftBtn.gameObject.SetActive(true);
            m_OpenPanel.m_giftBtn.enabled = true;
            m_OpenPanel.m_Time.text = "可领取";
            if (GameManager.SaveManager.NewDayPlayTime != 1)
            {
                m_OpenPanel.m_giftBtn.gameObject.SetActive(true);
                m_OpenPanel.m_giftBtn.enabled = true;
            }
            else
            {
                m_OpenPanel.m_giftBtn.gameObject.SetActive(false);
            }

        }
        else
        {
            // Countdown not finished: the button stays visible but can't be clicked, and CountTime
            // starts at once and repeats every second.
            m_OpenPanel.m_giftBtn.gameObject.SetActive(true);
            m_OpenPanel.m_giftBtn.enabled = false;
            InvokeRepeating("CountTime", 0.0f, 1.0f);
        }
    }
    /// <summary>
    /// 加载背景panel.
    /// </summary>
    private void LoadBackgroundPanel()
    {
        // Show is static, so it acts on the background without keeping the instance returned here.
        Instantiate(m_PanelBackground, m_Panel);
        Panel_BG.Show();
    }
    /// <summary>
    /// 改变时间.
    /// </summary>
    /// <param name="time"></param>
    public void ChangeTime(int time)
    {
        // Only the Open panel's time label is changed. Formatting is left to
        // Utils.ChangeIntToTime.
        m_OpenPanel.m_Time.text = Utils.ChangeIntToTime(time);
    }
    void CountTime()
    {
        // Decrement first, then display, so a start value of 120 shows 119, then 118, and so on.
        _currentTime--;
        ChangeTime(_currentTime);
        // At zero or below, the countdown is saved as over and the gift button is made clickable.
        if (_currentTime <= 0)
        {
            GameManager.SaveManager.OverTime();
            m_OpenPanel.m_Time.text = "可领取";
            m_OpenPanel.m_giftBtn.enabled = true;
            // CancelInvoke with no arguments stops every pending invoke on this component, the
            // LoadPanel poll included, not only CountTime.
            CancelInvoke();
        }
    }
    /// <summary>
    /// 创建一个面板.
    /// </summary>
    /// <param name="panelDetail"></param>
    /// <param name="time"></param>
    /// <returns></returns>
    private PanelDetail CreatePanel(PanelDetail panelDetail, float time)
    {
        // Loaded entries are returned untouched, so repeated polls never instantiate a second
        // copy.
        if (panelDetail.isLoadDone)
            return panelDetail;
        // Not due yet. For example, with delayTime 0.5 and time 0.3 the difference is -0.2, so the
        // entry waits for a later poll.
        if (time - panelDetail.delayTime < 0.0f)
            return panelDetail;

        // The switch below connects the new instance's callbacks to this class by type. A type
        // with no case only gets the common setup that follows the switch.
        PanelView panel = Instantiate(panelDetail.panel, m_Panel);
        switch (panelDetail.type)
        {
            case PanelType.Revive:
                m_RevivePanel = (Panel_Revive)panel;
                // The revive button goes to ContinueGame, which requires an ad. The other option
                // replays from the start, and the end of the revive panel leads to the fail screen
                // with the scores unchanged.
                m_RevivePanel.Revive_ReviveEvent = () =>
                {
                    ContinueGame();
                };
                m_RevivePanel.Revive_ContinueGame = () =>
                {
                    ReplayGame();
                };
                m_RevivePanel.Revive_OnReviveEnd = () =>
                {
                    ChangeToFailPanel();
                };
                break;
            case PanelType.Fail:
                m_FailPanel = (Panel_Fail)panel;
                m_FailPanel.Fail_ReplayGameEvent = () =>
                {
                    ReplayGame();
                };
                m_FailPanel.Fail_Share = () =>
                {
                    Share();
                };
                m_FailPanel.Fail_ReturnToMain = () =>
                {
                    ReturnToMain();
                };
                m_FailPanel.Fail_GetDoubleCoin = () =>
                {
                    // The callback hides the double coin button whether or not the video finished,
                    // so the offer can be taken once per fail screen.
                    MobileManager.ShowVideo("1", (finish) =>
                    {
                        m_FailPanel.m_doubleCoinBtn.gameObject.SetActive(false);
                        if (finish)
                        {
                            // The round's coins are added to the saved gold a second time. Then
                            // GameCoin is doubled so the panel shows the total. With 10 coins,
                            // gold rises by 10 more and the panel shows 20.
                            GameManager.SaveManager.ChangeGold(GameManager.StageManager.GameCoin);
                            m_FailPanel.m_doubleCoinBtn.gameObject.SetActive(false);
                            GameManager.StageManager.GameCoin *= 2;
                            m_FailPanel.GetCoin = GameManager.StageManager.GameCoin;
                        }
                    });

                };
                // Closing the fail panel returns to the main screen through OpenOpenPanel.
                m_FailPanel.Fail_OnClose = () =>
                {
                    FailToOpen();
                };
                break;
            case PanelType.Open:
                m_OpenPanel = (Panel_Open)panel;
                // The Open panel's buttons are wired in a separate method, CreateOpenPanel.
                CreateOpenPanel();
                break;
            case PanelType.Challenge:
                m_ChallengePanel = (Panel_Challenge)panel;
                m_ChallengePanel.Challenge_Close = () =>
                {
                    CloseChallenge();
                };
                // Closing the challenge screen puts the state back to Open and hides the secondary
                // background behind the Open panel.
                m_ChallengePanel.Challenge_OnClose = () =>
                {
                    GameManager.gameState = GameState.Open;
                    Panel_BG.HideSecondary(m_OpenPanel, true);
                };
                break;
            case PanelType.Pause:
                m_PausePanel = (Panel_Pause)panel;
                m_PausePanel.Pause_ContinueGame = () =>
                {
                    ReturnToGame();
                };
                m_PausePanel.Pause_ReplayGame = () =>
                {
                    ReplayGame();
                };
                m_PausePanel.Pause_MusicControl = () =>
                {
                    MusicControl();
                };
                m_PausePanel.Pause_VibrationControl = () =>
                {
                    VibrationControl();
                };
                m_PausePanel.Pause_Main = () =>
                {
                    ReturnToMain();
                };
                m_PausePanel.Pause_OnClose = () =>
                {
                    FailToOpen();
                };
                break;
            case PanelType.Skin:
                m_SkinPanel = (Panel_Skin)panel;
                m_SkinPanel.Skin_ClickClose = () =>
                {
                    SkinClickClose();
                };
                m_SkinPanel.Skin_ClickBallBtn = () =>
                {
                    SkinClickBallBtn();
                };
                m_SkinPanel.Skin_ClickRingBtn = () =>
                {
                    SkinClickRingBtn();
                };
                m_SkinPanel.Skin_ClickEffectBtn = () =>
                {
                    SkinClickEffectBtn();
                };
                m_SkinPanel.Skin_ClickCoinBtn = () =>
                {
                    SkinClickCoinBtn();
                };
                // Every close refreshes the new skin badges. ToInGame, which the in-game shop
                // button sets, decides between starting a round and returning to the main screen,
                // and it is cleared afterwards so the next close from the main menu returns there.
                m_SkinPanel.Skin_OnClose = () =>
                {
                    CheckNewSkin();
                    if (m_SkinPanel.ToInGame)
                    {
                        StartGame();
                    }
                    else
                    {
                        Panel_BG.HideSecondary(m_OpenPanel, true);
                        GameManager.gameState = GameState.Open;

                    }
                    m_SkinPanel.ToInGame = false;
                };
                break;
            case PanelType.InGame:
                m_InGamePanel = (Panel_InGame)panel;
                m_InGamePanel.InGame_OnClickPause = () =>
                {
                    OnClickPause();
                };
                // This touches m_SkinPanel, so it needs the Skin panel loaded. The flag makes
                // closing the shop start a game instead of going back to the main screen.
                m_InGamePanel.InGame_OpenShopPanel = () =>
                    {
                        m_SkinPanel.ToInGame = true;
                        OpenSkinPanel();
                    };
                break;
            case PanelType.Level:
                m_LevelPanel = (Panel_Level)panel;
                m_LevelPanel.Level_ClickBack = () =>
                {
                    ClickBack();
                };
                m_LevelPanel.Level_ClickStart = () =>
                {
                    ClickStart();
                };
                // Closing the level detail hides the secondary background behind the challenge
                // screen, which stays open beneath it.
                m_LevelPanel.Level_OnClose = () =>
                {
                    Panel_BG.HideSecondary(m_ChallengePanel, true);
                };
                break;
            case PanelType.ShowItems:
                m_ShowItemsPanel = (Panel_ShowItems)panel;
                m_ShowItemsPanel.ShowItems_back = () =>
                {
                    CloseItemPanel();
                };
                m_ShowItemsPanel.ShowItems_buy = () =>
                {
                    BuyItem();
                };
                m_ShowItemsPanel.ShowItems_Video = () =>
                {
                    // The rewarded video counts toward the watch_video unlock condition.
                    // CheckAchievementFinish right after may unlock the item and queue its reward
                    // popup.
                    MobileManager.ShowVideo("1", (finish) =>
                    {
                        if (finish)
                        {
                            m_SaveManager.unlockDataManager.CheckLookVideoCount();
                            CheckAchievementFinish();
                            // Progress reads "watched/needed" for the unlock level of the last item
                            // the player tapped, e.g. "2/5".
                            m_ShowItemsPanel.Process = m_SaveManager.unlockDataManager.GetSaveList(UnlockType.watch_video, m_UnlockLevel) + "/" + m_SaveManager.unlockDataManager.GetDataList(UnlockType.watch_video, m_UnlockLevel);
                            // Number shows the required count for the same unlock level as the
                            // progress text above.
                            m_ShowItemsPanel.Number = m_SaveManager.unlockDataManager.GetDataList(UnlockType.watch_video, m_UnlockLevel).ToString();

                            // Once the watched count reaches the required count, the popup and the
                            // background are hidden without running ClosePanel.
                            if (m_SaveManager.unlockDataManager.GetSaveList(UnlockType.watch_video, m_UnlockLevel) == m_SaveManager.unlockDataManager.GetDataList(UnlockType.watch_video, m_UnlockLevel))
                            {
                                Panel_BG.Hide();
                                m_ShowItemsPanel.gameObject.SetActive(false);
                            }
                        }
                    });
                };
                // IsLookVideo grants 25 coins through the reward popup, which is moved to the
                // front first. IsEffectPanel turns the preview camera back on. Both flags are
                // reset afterwards so a later close does not repeat either action.
                m_ShowItemsPanel.ShowItems_OnClose = () =>
                {
                    Panel_BG.HideSecondary(m_SkinPanel, true);
                    if (m_ShowItemsPanel.IsLookVideo)
                    {
                        m_GetItemsPanel.transform.SetAsLastSibling();
                        m_GetItemsPanel.ShowItem(25, false);
                        m_SaveManager.ChangeGold(25);
                        m_SkinPanel.Coin = m_SaveManager.gold;
                    }
                    if (m_ShowItemsPanel.IsEffectPanel)
                    {
                        GameManager.CameraManager.playerCamera.gameObject.SetActive(true);
                    }
                    m_ShowItemsPanel.IsLookVideo = false;
                    m_ShowItemsPanel.IsEffectPanel = false;
                };
                break;
            case PanelType.Combo:
                // The combo panel has no callbacks. Callers use it through ComboPanel.
                m_ComboPanel = (Panel_Combo)panel;
                break;
            case PanelType.GetItems:
                m_GetItemsPanel = (Panel_GetItems)panel;
                // Advances the achievement queue. With two queued ids and index_id 0: the first
                // press shows entry 1 and sets index_id to 1. The second press finds 1 < 1 false,
                // clears both lists and sets index_id to 0, and the final increment then leaves it
                // at 1. CheckAchievementFinish sets it back to 0 before showing a new queue.
                m_GetItemsPanel.GetItems_Back = () =>
                {
                    m_GetItemsPanel.gameObject.SetActive(false);
                    if (index_id < m_AchievementListId.Count - 1)
                    {
                        m_GetItemsPanel.Context = m_AchievementListContext[index_id + 1];
                        m_GetItemsPanel.ShowItem(m_AchievementListId[index_id + 1], true);

                    }
                    else
                    {
                        index_id = 0;
                        m_AchievementListId.Clear();
                        m_AchievementListContext.Clear();
                    }
                    index_id += 1;
                };
                // Equips the skin now on screen, then moves through the queue the same way as
                // GetItems_Back.
                m_GetItemsPanel.GetItems_equip = () =>
                {
                    int id = m_AchievementListId[index_id];
                    // Ids below 31 are treated as ball skins and the others as ring skins.
                    if (id < 31)
                    {
                        m_SaveManager.ChangePlayerSkin(id.ToString());
                        GameManager.PlayerManager.CheckPlayerSprite(id.ToString());
                        // The sprite key is the saved skin number minus one. A playerSkin of "5"
                        // looks up sprite "4".
                        m_OpenPanel.FaceSkin = GameManager.PlayerManager.GetPlayerSprite(((int.Parse(m_SaveManager.playerSkin)) - 1).ToString()).sprite;
                    }
                    else
                    {
                        m_SaveManager.ChangeRingSkin(id.ToString());
                    }
                    //  已经看过，存档.
                    m_shopDataManager.SetChecked(id);
                    m_SaveManager.unlockDataManager.CheckUseSkinCount();
                    m_GetItemsPanel.gameObject.SetActive(false);
                    UpdateBallInfo();
                    UpdateRingInfo();

                    if (index_id < m_AchievementListId.Count - 1)
                    {
                        m_GetItemsPanel.Context = m_AchievementListContext[index_id + 1];
                        m_GetItemsPanel.ShowItem(m_AchievementListId[index_id + 1], true);

                    }
                    else
                    {
                        index_id = 0;
                        m_AchievementListId.Clear();
                        m_AchievementListContext.Clear();
                    }
                    index_id += 1;
                };
                break;
            case PanelType.LookVideo:
                m_lookVideoPanel = (Panel_LookVideo)panel;
                m_lookVideoPanel.LookVideo_back = () =>
                {
                    m_lookVideoPanel.ClosePanel();
                };
                m_lookVideoPanel.LookVideo_Video = () =>
                {
                    LookVideoForCoin();
                };
                // IsBackToSkin picks which panel the background returns to: the shop itself or the
                // item popup. IsLookVideo turns the preview camera back on after an effect
                // purchase ran short of gold. Both flags are then cleared.
                m_lookVideoPanel.LookVideo_OnClose = () =>
                {
                    if (m_lookVideoPanel.IsLookVideo)
                    {
                        GameManager.CameraManager.playerCamera.gameObject.SetActive(true);
                    }
                    if (!m_lookVideoPanel.IsBackToSkin)
                    {
                        Panel_BG.HideSecondary(m_ShowItemsPanel, true);
                    }
                    else
                    {
                        Panel_BG.HideSecondary(m_SkinPanel, true);
                    }
                    m_lookVideoPanel.IsLookVideo = false;
                    m_lookVideoPanel.IsBackToSkin = false;
                };
                break;
        }
        // Every panel runs its own OnAwake and OnStart right after it is created, is named after
        // its type, and starts hidden until a handler opens it.
        panel.OnAwake();
        panel.OnStart();
        panel.name = "Panel_" + panelDetail.type.ToString();
        panel.gameObject.SetActive(false);
        panelDetail.isLoadDone = true;
        // The instance replaces the prefab reference in the entry, which LoadPanel writes back
        // into m_Panels.
        panelDetail.panel = panel;
        return panelDetail;
    }
    /// <summary>
    /// 加载面板.
    /// </summary>
    private void LoadPanel()
    {
        bool ok = true;
        // Elapsed real time since OnAwake, independent of Time.timeScale. This lets pausing, which
        // sets the scale to 0, leave the panel delays unaffected.
        float dt = Time.realtimeSinceStartup - m_StartTime;
        for (int i = 0; i < m_Panels.Length; i++)
        {
            // The result is assigned back into the array so the loaded flag and instance are kept,
            // whether PanelDetail is a class or a struct.
            m_Panels[i] = CreatePanel(m_Panels[i], dt);
            ok = ok && m_Panels[i].isLoadDone;
        }
    }
    /// <summary>
    /// first controller.
    /// </summary>
    public void OnStart()
    {
        // Must run before any handler that uses m_SaveManager or m_shopDataManager, which is most
        // of those below.
        m_SaveManager = GameManager.SaveManager;
        m_shopDataManager = m_SaveManager.shopDataManager;
    }
    /// <summary>
    /// 第二次机会.
    /// </summary>
    public void ContinueGame()
    {
        // Checks readiness for placement "0" and then plays a video with "1". Both outcomes arrive
        // in callbacks, so the revive panel stays open until one of them closes it.
        MobileManager.VideoAdsIsReady("0", (ready) =>
            {
                if (ready)
                {
                    //验证播放
                    Debug.Log("第二次机会播放视频");
                    MobileManager.ShowVideo("1", (finish) =>
                    {
                        // Only a finished video revives. Either way the result is logged as "1" or
                        // "0" under video_revive.
                        if (finish)
                        {
                            m_SaveManager.unlockDataManager.CheckUseLifeTimes();
                            m_RevivePanel.gameObject.SetActive(false);
                            GameManager.StageManager.ContinueGame();
                            MobileManager.CheckPoint("video_revive", string.Empty, "1", string.Empty);
                        }
                        else
                        {
                            MobileManager.CheckPoint("video_revive", string.Empty, "0", string.Empty);
                        }
                    });
                }
                else
                {
                    // Without a video, an interstitial is used in its place. If that isn't ready
                    // either, nothing further happens and the player remains on the revive panel.
                    Panel_Tip.Tip("视频没有准备好");
                    Debug.Log("第二次机会没有视频播放插屏");
                    MobileManager.InterstitialIsReady((interReady) =>
                    {
                        if (interReady)
                        {
                            MobileManager.ShowInterstitial(m_SaveManager.isNoAds);
                            m_RevivePanel.gameObject.SetActive(false);
                            GameManager.StageManager.ContinueGame();
                            MobileManager.CheckPoint("inter_revive", string.Empty, "1", string.Empty);
                            m_SaveManager.unlockDataManager.CheckUseLifeTimes();
                        }
                    });
                }
            });

    }
    /// <summary>
    /// 切换到失败面板
    /// </summary>
    /// <param name="currentScores">Current scores.</param>
    /// <param name="topScores">Top scores.</param>
    public void ChangeToFailPanel(int currentScores = -1, int topScores = -1)
    {
        // Logged play time is now minus GameTime minus the pause panel's StopTime. With GameTime
        // 100, StopTime 13 and a clock of 160, this reports 47.
        MobileManager.CheckPoint("playTime", string.Empty, string.Empty, (Time.realtimeSinceStartup - GameManager.StageManager.GameTime - m_PausePanel.StopTime).ToString());
        Debug.Log("游戏时间：" + (Time.realtimeSinceStartup - GameManager.StageManager.GameTime - m_PausePanel.StopTime).ToString());
        GameManager.gameState = GameState.Fail;
        // A lost round counts one play before the interstitial and the fail screen are shown.
        m_SaveManager.ChangePlayTimes();
        Debug.Log("失败次数：" + GameManager.SaveManager.PlayTimes);
        MobileManager.ShowInterstitial(m_SaveManager.isNoAds);
        m_RevivePanel.gameObject.SetActive(false);
        GameManager.StageManager.StageLayer.SetActive(false);
        m_InGamePanel.Hide();
        // The default arguments of -1 skip the score update, which is how the revive panel's end
        // callback calls this method.
        if (currentScores >= 0 && topScores >= 0)
        {
            m_FailPanel.UpdateScore(currentScores, topScores);
        }
        m_FailPanel.GetCoin = GameManager.StageManager.GameCoin;
        m_FailPanel.OpenPanel();
        // With no coins earned, the double coin offer is hidden.
        if (GameManager.StageManager.GameCoin <= 0)
        {
            m_FailPanel.m_doubleCoinBtn.gameObject.SetActive(false);
        }
        // Checked after the play count has changed, so unlocks that depend on play counts can be
        // queued right away.
        CheckAchievementFinish();
    }
    /// <summary>
    /// 重新开始
    /// </summary>
    public void ReplayGame()
    {
        // Level 0 starts the endless mode, the same call StartGame makes. ClickStart passes a
        // challenge level id.
        GameManager.StageManager.StartGame(0);
        if (m_FailPanel.gameObject.activeInHierarchy)
        {
            // IsContinueGame is cleared before the fail panel closes.
            m_FailPanel.IsContinueGame = false;
            m_FailPanel.ClosePanel();
        }
        if (m_PausePanel != null && m_PausePanel.gameObject.activeInHierarchy)
        {
            m_PausePanel.ClosePanel();
            // StopTime is reset so the next play-time log doesn't subtract a pause from the
            // previous round.
            m_PausePanel.StopTime = 0;
        }
        if (m_RevivePanel != null && m_RevivePanel.gameObject.activeInHierarchy)
        {
            // Replaying straight from the revive panel counts as a play here, because
            // ChangeToFailPanel, which would count it otherwise, is skipped.
            m_SaveManager.ChangePlayTimes();
            m_RevivePanel.ClosePanel();
        }
        // Interstitials on replay start once more than three plays have been counted.
        if (GameManager.SaveManager.PlayTimes > 3)
        {
            MobileManager.ShowInterstitial(m_SaveManager.isNoAds);
        }
        OpenInGamePanel();
        // true marks endless mode for the in-game panel. ClickStart passes false.
        m_InGamePanel.IsUnlimit(true);
    }
    /// <summary>
    /// 回首界面
    /// </summary>
    public void ReturnToMain()
    {
        // This method does not show the Open panel itself. The Fail and Pause panels' OnClose
        // callbacks are wired to FailToOpen in CreatePanel.
        GameManager.gameState = GameState.Open;
        Debug.Log("返回主界面");
        if (m_FailPanel.gameObject.activeInHierarchy)
        {
            m_FailPanel.ClosePanel();
        }
        if (m_PausePanel.gameObject.activeInHierarchy)
        {
            GameManager.StageManager.StageLayer.SetActive(false);
            // IsOpen is set before the pause panel closes.
            m_PausePanel.IsOpen = true;
            m_PausePanel.ClosePanel();
            m_PausePanel.StopTime = 0;
        }
        m_InGamePanel.Hide();
    }
    /// <summary>
    /// 返回设置界面
    /// </summary>
    public void FailToOpen()
    {
        OpenOpenPanel();
    }
    /// <summary>
    /// show revive panel
    /// </summary>
    /// <param name="currentScores"></param>
    /// <param name="topScores"></param>
    public void ShowRevivePanel(int currentScores, int topScores)
    {
        // The readiness check only acts when not ready, and it doesn't return early, so the state
        // change and the revive panel below still happen.
        if (m_SaveManager.SecondChanceCount >= 3)
        {
            MobileManager.VideoAdsIsReady("1", (finish) =>
            {
                if (!finish)
                {
                    ChangeToFailPanel();
                }
            });
        }
        GameManager.gameState = GameState.Revive;
        // Panels that haven't loaded yet are skipped. A missing revive panel also skips the fail
        // panel's score update.
        if (m_RevivePanel == null)
        {
            return;
        }
        m_RevivePanel.OnOpenPanel();
        if (m_FailPanel == null)
        {
            return;
        }
        m_FailPanel.UpdateScore(currentScores, topScores);
    }
    /// <summary>
    /// 关闭界面商城．
    /// </summary>
    public void CloseItemPanel()
    {
        // Closing the popup directly. No purchase or reward flag is changed.
        m_ShowItemsPanel.ClosePanel();
    }
    /// <summary>
    /// 购买
    /// </summary>
    public void BuyItem()
    {
        // Affordable when the price is no more than the current gold. A price equal to the gold
        // leaves 0.
        if (m_ShowItemsPanel.Price <= m_SaveManager.gold)
        {
            Debug.Log("购买...1");
            m_ShowItemsPanel.ClosePanel();
            // A negative amount to ChangeGold deducts the price, and BuySkin then records
            // ownership of the item id.
            m_SaveManager.ChangeGold(-m_ShowItemsPanel.Price);
            m_shopDataManager.BuySkin(m_ShowItemsPanel.ID);
            m_SaveManager.ChangeSkinCount();
            m_SkinPanel.Coin = m_SaveManager.gold;
            m_SkinPanel.Process = m_SaveManager.skinCount;
            // 80 is the fixed total shown next to the owned skin count.
            m_SkinPanel.AllNum = 80;
            MobileManager.CheckPoint("getskin", string.Empty, m_ShowItemsPanel.ID.ToString(), string.Empty);
            // Only the list the item belongs to is refreshed.
            if (m_ShowItemsPanel.itemType == ItemType.Ball)
            {
                UpdateBallInfo();

            }
            else
            {
                UpdateRingInfo();
            }
        }
        else
        {
            Debug.Log("钱不够...");
            // IsBackToSkin is not set here, so closing the video panel returns the background to
            // the item popup.
            m_lookVideoPanel.OpenPanel();
        }
    }
    /// <summary>
    /// 每隔1秒检查是否有通知栏金币.
    /// </summary>
    void CheckShowNotify()
    {
        // Unscaled time keeps the poll running while the game is paused with timeScale 0. At 60
        // fps, about 60 frames add up to 1.0 before each poll.
        runTimeNotif += Time.unscaledDeltaTime;
        if (runTimeNotif < ShowAdsNotify)
        {
            return;
        }
        // Each positive check grants 25 coins and brings the reward popup to the front. The timer
        // resets either way.
        if (AndroidManager.CheckNotify())
        {
            m_GetItemsPanel.transform.SetAsLastSibling();
            m_GetItemsPanel.ShowItem(25, false);
            m_SaveManager.ChangeGold(25);
            m_SkinPanel.Coin = m_SaveManager.gold;
        }
        runTimeNotif = 0;
    }
    void Update()
    {
        CheckShowNotify();
    }
    /// <summary>
    /// 看视频获取金币
    /// </summary>
    public void LookVideoForCoin()
    {
        // Placement "0" is used here. The reward and its analytics are given only when the video
        // finished.
        MobileManager.ShowVideo("0", (finish) =>
        {
            if (finish)
            {
                m_GetItemsPanel.transform.SetAsLastSibling();
                m_GetItemsPanel.ShowItem(25, false);
                m_SaveManager.ChangeGold(25);
                m_SkinPanel.Coin = m_SaveManager.gold;
                // Replaces any earlier close callback on the reward popup. In achievement mode,
                // IsLookVideo makes the video panel's close turn the preview camera back on.
                m_GetItemsPanel.GetItems_OnClose = () =>
                {
                    if (GameManager.Instance.IsUseAchievement)
                    {
                        m_lookVideoPanel.IsLookVideo = true;
                        m_lookVideoPanel.ClosePanel();
                    }
                    else
                    {
                        m_lookVideoPanel.ClosePanel();
                    }

                };
                MobileManager.CheckPoint("video_shop", string.Empty, "1", string.Empty);
            }
            else
            {
                MobileManager.CheckPoint("video_shop", string.Empty, "0", string.Empty);
            }
        });
    }
    /// <summary>
    /// 点击界面按钮.
    /// </summary>
    private void CreateOpenPanel()
    {
        // Each Open panel button calls the matching handler in this class. MusicControl,
        // VibrationControl and Share are shared with other panels.
        m_OpenPanel.Open_MusicControl = () =>
        {
            MusicControl();
        };
        m_OpenPanel.Open_OnClickLeaderboard = () =>
        {
            OnClickLeaderboard();
        };
        m_OpenPanel.Open_OnClickGift = () =>
        {
            OnClickGift();
        };
        m_OpenPanel.Open_OnClickNoAds = () =>
        {
            OnClickNoAds();
        };
        m_OpenPanel.Open_Share = () =>
        {
            Share();
        };
        m_OpenPanel.Open_ShowChallengePanel = () =>
        {
            ShowChallengePanel();
        };
        m_OpenPanel.Open_ShowSkinPanel = () =>
        {
            ShowSkinPanel();
        };
        m_OpenPanel.Open_StartGame = () =>
        {
            StartGame();
        };
        m_OpenPanel.Open_VibrationControl = () =>
        {
            VibrationControl();
        };
    }
    /// <summary>
    /// 打开界面
    /// </summary>
    public void OpenOpenPanel()
    {
        // Reached from closing the fail or pause panel and from ReturnToLevel. It rebuilds the
        // whole main screen from saved data.
        GameManager.gameState = GameState.Open;
        // The face icon uses saved skin number minus one as its sprite key, as in the equip
        // handlers.
        m_OpenPanel.FaceSkin = GameManager.PlayerManager.GetPlayerSprite(((int.Parse(m_SaveManager.playerSkin)) - 1).ToString()).sprite;
        // OnClickPause sets the scale to 0, so it is restored here before the main screen shows.
        Time.timeScale = 1.0f;
        m_OpenPanel.bestScores = m_SaveManager.scoreTop;
        m_OpenPanel.lastScores = m_SaveManager.scoreLast;
        m_OpenPanel.isMute = m_SaveManager.isMute;
        m_OpenPanel.isShakeMobile = m_SaveManager.isShake;
        GameManager.soundManager.isMute = m_SaveManager.isMute;
        GameManager.soundManager.PlayGameBackgroundMusic();
        m_OpenPanel.Show();
        Debug.Log("时间缩放：" + Time.timeScale);
        // Each return to the main screen may queue unlock popups and refresh the new skin badge.
        CheckAchievementFinish();
        CheckNewSkin();
    }
    public void ShowChallengePanel()
    {
        // The state is set before the challenge screen is built.
        GameManager.gameState = GameState.Challenge;
        // hide the Open panel
        m_OpenPanel.Hide();
        OpenChallengePanel();
        GameManager.soundManager.PlayClickSound();
    }
    public void ShowSkinPanel()
    {
        // Opening the shop is logged before the Open panel is hidden.
        GameManager.gameState = GameState.Shop;
        MobileManager.CheckPoint("shop_click", string.Empty, string.Empty, string.Empty);
        // hide the Open panel
        m_OpenPanel.Hide();
        OpenSkinPanel();
        GameManager.soundManager.PlayClickSound();
    }
    public void StartGame()
    {
        // hide the Open panel
        m_OpenPanel.Hide();
        // The in-game panel is reset before the stage starts level 0, which is endless mode.
        OpenInGamePanel();
        m_InGamePanel.IsUnlimit(true);
        GameManager.StageManager.StartGame(0);
        GameManager.soundManager.PlayClickSound();
    }
    /// <summary>
    /// 打开暂停界面
    /// </summary>
    public void OpenPausePanel()
    {
        // Holds the realtime when the pause began. ReturnToGame turns it into a duration.
        m_PausePanel.StopTime = Time.realtimeSinceStartup;
        m_PausePanel.isMute = m_SaveManager.isMute;
        m_PausePanel.isShakeMobile = m_SaveManager.isShake;
        GameManager.soundManager.isMute = m_SaveManager.isMute;
        m_PausePanel.OpenPanel();
    }
    /// <summary>
    /// 返回游戏
    /// </summary>
    public void ReturnToGame()
    {
        GameManager.gameState = GameState.InGame;
        // Pausing at 50 and resuming at 58 gives 8 + 3 = 11 seconds. ChangeToFailPanel subtracts
        // this value from the logged play time.
        m_PausePanel.StopTime = Time.realtimeSinceStartup - m_PausePanel.StopTime + 3f;
        // The TimeDown object is shown as the pause panel closes. Time.timeScale is not changed in
        // this method.
        m_InGamePanel.TimeDown.gameObject.SetActive(true);
        GameManager.soundManager.PlayClickSound();
        m_PausePanel.ClosePanel();
    }
    /// <summary>
    /// 打开挑战界面
    /// </summary>
    public void OpenChallengePanel()
    {
        GameManager.soundManager.PlayClickSound();
        Debug.Log("返回挑战");
        // Each level's finished and played data is reloaded from the shop data on every opening,
        // so finishing a level shows up the next time the screen opens.
        int count = m_ChallengePanel.levels.Length;
        int finishCount = 0;
        Debug.Log(m_ChallengePanel.levels[0].gameObject.activeInHierarchy);
        for (int i = 0; i < count; i++)
        {
            LevelInfo level = m_ChallengePanel.levels[i];
            level.isFinish = GameManager.SaveManager.shopDataManager.CheckLevelIsFinish(level.id);
            if (level.isFinish)
            {
                finishCount++;
            }
            level.playTimes = GameManager.SaveManager.shopDataManager.CheckLevelIsPlayed(level.id);
            level.UpdateInfo();
            // level is declared inside the loop body, so each button's closure keeps its own level
            // rather than sharing the last one.
            level.Level_ClickLevelBtn = () =>
            {
                m_LevelPanel.id = level.id;
                m_LevelPanel.describe = level.describe;
                m_LevelPanel.OpenPanel();
                GameManager.soundManager.PlayClickSound();
            };
        }
        m_ChallengePanel.CoinText = GameManager.SaveManager.gold;
        // LevelText shows how many levels are finished.
        m_ChallengePanel.LevelText = finishCount;
        m_ChallengePanel.OpenPanel();
    }
    /// <summary>
    /// 关闭挑战界面
    /// </summary>
    public void CloseChallenge()
    {
        m_ChallengePanel.ClosePanel();
        GameManager.soundManager.PlayClickSound();
    }
    /// <summary>
    /// 挑战返回按钮
    /// </summary>
    public void ClickBack()
    {
        // Closing the level detail leaves the challenge screen underneath.
        m_LevelPanel.ClosePanel();
        GameManager.soundManager.PlayClickSound();
    }
    /// <summary>
    /// 挑战开始按钮
    /// </summary>
    public void ClickStart()
    {
        Debug.Log("----------2");
        // IsStart is cleared before closing, and the challenge and Open panels are hidden before
        // the round begins.
        m_LevelPanel.IsStart = false;
        m_LevelPanel.ClosePanel();
        ChallengePanel.Hide();
        m_OpenPanel.Hide();
        OpenInGamePanel();
        m_InGamePanel.IsUnlimit(false);
        // The chosen level id goes to StartGame, and the same id is logged as challenge_start.
        GameManager.StageManager.StartGame(m_LevelPanel.id);
        GameManager.soundManager.PlayClickSound();
        MobileManager.CheckPoint("challenge_start", string.Empty, m_LevelPanel.id.ToString(), string.Empty);
    }
    /// <summary>
    /// 打开游戏界面
    /// </summary>
    public void OpenInGamePanel()
    {
        InGamePanel.Show();
        // Score starts at 0 and the coin label shows saved gold, not only this round's coins.
        m_InGamePanel.Score = 0;
        m_InGamePanel.Coin = m_SaveManager.gold;
        Debug.Log("----------1");
    }
    /// <summary>
    /// 点击暂停按钮
    /// </summary>
    public void OnClickPause()
    {
        // Pausing is ignored once the round is over.
        if (GameManager.StageManager.isGameOver)
            return;
        MobileManager.ShowInterstitial(m_SaveManager.isNoAds);
        GameManager.gameState = GameState.Pause;
        // timeScale 0 stops scaled time. The notification poll and play-time logging use unscaled
        // or real time, so they continue.
        Time.timeScale = 0.0f;
        OpenPausePanel();
        GameManager.soundManager.PlayClickSound();
    }
    /// <summary>
    /// 打开商店界面
    /// </summary>
    public void OpenSkinPanel()
    {
        // Ball info is refreshed before opening, and the ball tab (0) is selected by default.
        UpdateBallInfo();
        GameManager.soundManager.PlayClickSound();
        m_SkinPanel.Coin = m_SaveManager.gold;
        m_SkinPanel.AllNum = 80;
        m_SkinPanel.Process = m_SaveManager.skinCount;
        m_SkinPanel.OpenPanel();
        SelectPanel(0);
    }
    /// <summary>
    /// 关闭商店界面
    /// </summary>
    public void SkinClickClose()
    {
        GameManager.soundManager.PlayClickSound();
        GameManager.ParticleManager.Remove();
        GameManager.CameraManager.Init();
        GameManager.CameraManager.playerCamera.gameObject.SetActive(false);
        // The string form matches StartCoroutine("AutoJumpPlayer") in the effect tab. Angular drag
        // is then restored from the 200 that tab set.
        StopCoroutine("AutoJumpPlayer");
        //  恢复角速度.
        GameManager.PlayerManager.player.GetComponent<Rigidbody2D>().angularDrag = GameManager.PlayerManager.angularReduce;
        m_SkinPanel.ClosePanel();
    }
    public void SkinClickBallBtn()
    {
        SelectPanel(0);
    }
    public void SkinClickRingBtn()
    {
        SelectPanel(1);
    }
    public void SkinClickEffectBtn()
    {
        SelectPanel(2);
    }
    public void SkinClickCoinBtn()
    {
        SelectPanel(3);
    }
    /// <summary>
    /// 选择商店界面
    /// </summary>
    /// <param name="id">面板0 球　１　外环　２　特效　３　金币</param>
    void SelectPanel(int id)
    {
        // Tabs are 0 ball, 1 ring, 2 effect, 3 coin. The effect tab has no ShowLevels or scroll
        // reset.
        GameManager.soundManager.PlayClickSound();
        m_SkinPanel.panelId = id;
        if (m_SkinPanel.panelId != 2)
        {
            ShowLevels showLevel = m_SkinPanel.ItemPanel[m_SkinPanel.panelId].GetComponent<ShowLevels>();
            if (showLevel != null)
            {
                showLevel.Hide();
            }
            // The scroll position of the chosen list is reset to 1 every time its tab is selected.
            m_SkinPanel.ItemPanel[m_SkinPanel.panelId].GetComponent<ScrollRect>().verticalScrollbar.value = 1;
        }
        int count = m_SkinPanel.ItemIcon.Length;
        // Every tab icon is shown and every list hidden, then the chosen tab is reversed: its icon
        // hidden and its list shown. ItemIcon and ItemPanel are indexed together, so they must be
        // the same length.
        for (int i = 0; i < count; i++)
        {
            m_SkinPanel.ItemIcon[i].SetActive(true);
            m_SkinPanel.ItemPanel[i].SetActive(false);
            if (i == id)
            {
                m_SkinPanel.ItemIcon[i].SetActive(false);
                m_SkinPanel.ItemPanel[i].SetActive(true);
                if (id != 2)
                {
                    ShowLevels showLevel = m_SkinPanel.ItemPanel[i].GetComponent<ShowLevels>();
                    if (showLevel != null)
                    {
                        showLevel.ShowStart();
                    }
                }
            }
        }
        // Handlers and tile state are built for the chosen tab after the visibility switch.
        UpdateInfo(id);
    }
    /// <summary>
    /// 更新列表信息
    /// </summary>
    /// <param name="id">面板0 球　１　外环　２　特效　３　金币</param>
    void UpdateInfo(int id)
    {
        switch (id)
        {
            case 0:
                // The ball tab resets the camera, stops the effect preview's pushes and hides the
                // preview camera.
                GameManager.CameraManager.Init();
                StopCoroutine("AutoJumpPlayer");
                GameManager.CameraManager.playerCamera.gameObject.SetActive(false);
                int size = m_SkinPanel.ballsInfo.Length;
                for (int i = 0; i < size; i++)
                {
                    BallSkinInfo _ball = m_SkinPanel.ballsInfo[i];
                    ItemDetail _detail = _ball.m_Detail;

                    // Clicks are handled in priority order: owned or unlocked equips; otherwise
                    // achievement mode opens the unlock popup; otherwise the item is bought if
                    // affordable; otherwise the video panel opens and returns to the shop.
                    _ball.Item_OnClick = () =>
                    {

                        if (_ball.m_IsBought || _ball.m_IsUnLocked)
                        {
                            // The first equip of an unseen skin counts toward the use-skin
                            // condition. SetChecked below marks it seen so this count runs only
                            // once.
                            if (!_ball.m_IsChecked)
                            {
                                m_SaveManager.unlockDataManager.CheckUseSkinCount();
                            }
                            Debug.Log("已经购买，点击装备");
                            m_SaveManager.ChangePlayerSkin(_detail.id.ToString());
                            GameManager.PlayerManager.CheckPlayerSprite(_detail.id.ToString());
                            m_shopDataManager.SetChecked(_detail.id);
                            UpdateBallInfo();
                            m_OpenPanel.FaceSkin = GameManager.PlayerManager.GetPlayerSprite(((int.Parse(m_SaveManager.playerSkin)) - 1).ToString()).sprite;
                            CheckAchievementFinish();
                        }
                        else if (GameManager.Instance.IsUseAchievement)
                        {
                            Debug.Log("打开购买界面..." + _detail.id);
                            // The popup is never opened for an item that is already owned or
                            // unlocked.
                            if (_ball.m_IsBought || _ball.m_IsUnLocked)
                                return;
                            m_ShowItemsPanel.ID = _ball.m_Detail.id;
                            m_ShowItemsPanel.Describe = _ball.m_Detail.unlockCondition;
                            Debug.Log("------" + _ball.m_Detail.unlockCondition);
                            // Progress is "saved/needed" for this ball's unlock type and level.
                            m_ShowItemsPanel.Process = m_SaveManager.unlockDataManager.GetSaveList(_ball.m_Detail.unlockType, _ball.m_Detail.unlockLevel) + "/" + m_SaveManager.unlockDataManager.GetDataList(_ball.m_Detail.unlockType, _ball.m_Detail.unlockLevel);
                            m_ShowItemsPanel.Number = m_SaveManager.unlockDataManager.GetDataList(_ball.m_Detail.unlockType, _ball.m_Detail.unlockLevel).ToString();
                            m_ShowItemsPanel.Price = _ball.m_Detail.price;
                            m_ShowItemsPanel.itemType = ItemType.Ball;
                            m_ShowItemsPanel.OpenPanel();
                            // Kept so ShowItems_Video can update the right watch_video progress.
                            m_UnlockLevel = _ball.m_Detail.unlockLevel;
                        }
                        else if (_ball.m_Detail.price <= m_SaveManager.gold)
                        {
                            Debug.Log("购买...");
                            // Gold is deducted first, then ownership and the skin count are saved,
                            // and the tiles and labels are refreshed from the saved values.
                            m_SaveManager.ChangeGold(-_ball.m_Detail.price);
                            m_shopDataManager.BuySkin(_ball.m_Detail.id);
                            m_SaveManager.ChangeSkinCount();
                            UpdateBallInfo();
                            m_SkinPanel.Coin = m_SaveManager.gold;
                            m_SkinPanel.Process = m_SaveManager.skinCount;
                            m_SkinPanel.AllNum = 80;
                            MobileManager.CheckPoint("getskin", string.Empty, _ball.m_Detail.id.ToString(), string.Empty);
                        }
                        else
                        {
                            Debug.Log("钱不够...");
                            // IsBackToSkin makes closing the video panel return the background to
                            // the shop.
                            m_lookVideoPanel.IsBackToSkin = true;
                            m_lookVideoPanel.OpenPanel();
                        }
                    };

                    // The flags are read after the handler is assigned, so each tile shows the
                    // current saved state. m_IsWore compares the id with the parsed playerSkin.
                    _ball.m_IsBought = m_shopDataManager.CheckIsBought(_detail.id);
                    _ball.m_IsUnLocked = m_shopDataManager.CheckIsUnlock(_detail.id);
                    _ball.m_IsChecked = m_shopDataManager.CheckIsChecked(_detail.id);
                    _ball.m_IsWore = _detail.id == int.Parse(m_SaveManager.playerSkin);
                    Debug.Log("playerSkin ====" + m_SaveManager.playerSkin);
                    Debug.Log("ringSkin ====" + m_SaveManager.ringSkin);

                    _ball.UpdateInfo();
                }
                break;
            case 1:
                GameManager.CameraManager.Init();
                StopCoroutine("AutoJumpPlayer");
                GameManager.CameraManager.playerCamera.gameObject.SetActive(false);
                int ringsCount = m_SkinPanel.ringsInfo.Length;
                for (int i = 0; i < ringsCount; i++)
                {
                    RingSkinInfo _ring = m_SkinPanel.ringsInfo[i];
                    ItemDetail _detail = _ring.m_Detail;

                    _ring.Item_OnClick = () =>
                    {
                        // Unlike the ball handler, the ring is marked seen immediately, so the
                        // use-skin count runs once even if the ring is already worn.
                        if (_ring.m_IsBought || _ring.m_IsUnLocked)
                        {
                            if (!_ring.m_IsChecked)
                            {
                                m_SaveManager.unlockDataManager.CheckUseSkinCount();
                                m_shopDataManager.SetChecked(_detail.id);
                                _ring.m_IsChecked = true;
                            }
                            Debug.Log("已经购买，点击装备");
                            // Tapping the ring already worn does nothing more. Its first-seen
                            // count above runs once, as the ring is marked seen there.
                            if (_ring.m_IsWore)
                            {
                                // Tapping the ring already worn stops here, without saving or
                                // refreshing.
                                return;
                            }
                            // Saves the ring choice, then refreshes all ring tiles so the worn
                            // marker moves.
                            m_SaveManager.ChangeRingSkin(_detail.id.ToString());
                            m_shopDataManager.SetChecked(_detail.id);
                            UpdateRingInfo();
                            CheckAchievementFinish();
                        }
                        else if (GameManager.Instance.IsUseAchievement)
                        {
                            Debug.Log("打开购买界面..." + _detail.id);
                            // Same as for balls: the popup is only for items neither owned nor
                            // unlocked.
                            if (_ring.m_IsBought || _ring.m_IsUnLocked)
                                return;
                            m_ShowItemsPanel.ID = _ring.m_Detail.id;
                            m_ShowItemsPanel.Describe = _ring.m_Detail.unlockCondition;
                            m_ShowItemsPanel.Process = m_SaveManager.unlockDataManager.GetSaveList(_ring.m_Detail.unlockType, _ring.m_Detail.unlockLevel) + "/" + m_SaveManager.unlockDataManager.GetDataList(_ring.m_Detail.unlockType, _ring.m_Detail.unlockLevel);
                            m_ShowItemsPanel.Number = m_SaveManager.unlockDataManager.GetDataList(_ring.m_Detail.unlockType, _ring.m_Detail.unlockLevel).ToString();
                            m_ShowItemsPanel.Price = _ring.m_Detail.price;
                            m_ShowItemsPanel.itemType = ItemType.Ring;
                            m_ShowItemsPanel.OpenPanel();
                            m_UnlockLevel = _ring.m_Detail.unlockLevel;
                        }
                        else if (_ring.m_Detail.price <= m_SaveManager.gold)
                        {
                            Debug.Log("购买...");
                            // Unlike the ball purchase, AllNum is not set here.
                            m_SaveManager.ChangeGold(-_ring.m_Detail.price);
                            m_shopDataManager.BuySkin(_ring.m_Detail.id);
                            m_SaveManager.ChangeSkinCount();
                            UpdateRingInfo();
                            m_SkinPanel.Coin = m_SaveManager.gold;
                            m_SkinPanel.Process = m_SaveManager.skinCount;
                            MobileManager.CheckPoint("getskin", string.Empty, _ring.m_Detail.id.ToString(), string.Empty);
                        }
                        else
                        {
                            Debug.Log("钱不够...");
                            // As for balls, closing the video panel returns to the shop.
                            m_lookVideoPanel.IsBackToSkin = true;
                            m_lookVideoPanel.OpenPanel();
                        }
                    };
                    _ring.m_IsBought = m_shopDataManager.CheckIsBought(_detail.id);
                    _ring.m_IsUnLocked = m_shopDataManager.CheckIsUnlock(_detail.id);
                    _ring.m_IsChecked = m_shopDataManager.CheckIsChecked(_detail.id);
                    // Worn when the id equals the parsed saved ring id.
                    _ring.m_IsWore = _detail.id == int.Parse(m_SaveManager.ringSkin);

                    _ring.UpdateInfo();
                }
                break;
            case 2:
                //更新面板信息.
                GameManager.StageManager.SetInfo();
                // The effect tab runs a live preview: the preview camera is on and the player is
                // moved under the GameManager object, keeping its world position.
                StopCoroutine("AutoJumpPlayer");
                GameManager.CameraManager.playerCamera.gameObject.SetActive(true);

                GameManager.PlayerManager.player.SetParent(GameManager.Instance.transform, true);

                // _panelNum is one local shared by all four closures below, so Left, Right, Buy
                // and Equip all act on the same effect type.
                EffectSkinInfo _effect = m_SkinPanel.effectsInfo;
                int _panelNum = 0;
                // 初始化特效界面
                ChangePanel(_panelNum);
                _effect.Effect_Buy = () =>
                {
                    // Affordable when gold is at least the price. The purchase is saved and the
                    // colour buttons are refreshed.
                    if (m_SaveManager.gold >= _effect.Price)
                    {
                        Debug.Log("购买特效" + _effect.Price);
                        m_SaveManager.ChangeGold(-_effect.Price);
                        m_shopDataManager.BuySkin(_effect.ID);
                        m_SaveManager.ChangeSkinCount();
                        UpdateEffectInfo(_panelNum);
                        m_SkinPanel.Coin = m_SaveManager.gold;
                        m_SkinPanel.Process = m_SaveManager.skinCount;
                        _effect.UpdateShow();
                        MobileManager.CheckPoint("getskin", string.Empty, _effect.ID.ToString(), string.Empty);
                    }
                    else
                    {
                        Debug.Log("钱不够");
                        // The preview camera is hidden while the video panel is open. IsLookVideo
                        // makes that panel's close turn it back on, and IsBackToSkin returns to
                        // the shop.
                        m_lookVideoPanel.OpenPanel();
                        m_lookVideoPanel.IsLookVideo = true;
                        m_lookVideoPanel.IsBackToSkin = true;
                        GameManager.CameraManager.playerCamera.gameObject.SetActive(false);
                    }
                };
                _effect.Effect_Equip = () =>
                {
                    // The saved particle is the chosen variant's id with its current type and
                    // colour, all as strings.
                    m_SaveManager.ChangePlayerParticle(_effect.ID.ToString(), _effect.CurrentType.ToString(), _effect.CurrentColor.ToString());
                    Debug.Log(_effect.ID + "..." + _effect.CurrentType.ToString() + "..." + _effect.CurrentColor.ToString());
                    UpdateEffectInfo(_panelNum);
                    _effect.UpdateShow();
                };
                _effect.Effect_Left = () =>
                {
                    // Stops at 0. From 0, a press sets -1, resets it to 0 and returns without
                    // redrawing.
                    _panelNum--;
                    if (_panelNum < 0)
                    {
                        _panelNum = 0;
                        return;
                    }
                    ChangePanel(_panelNum);
                };
                _effect.Effect_Right = () =>
                {
                    _panelNum++;
                    // Stops at the last type. With 3 types at index 2, a press gives 3, which is
                    // set back to 2 and returns.
                    if (_panelNum > _effect.type.Length - 1)
                    {
                        _panelNum = _effect.type.Length - 1;
                        return;
                    }
                    ChangePanel(_panelNum);
                };
                // 初始化人物状态
                var _rigidbody = GameManager.PlayerManager.player.GetComponent<Rigidbody2D>();
                // The player floats with no gravity and heavy angular drag, gets a small push to
                // the right, and the camera follows it. The coroutine then repeats the push every
                // 5 seconds.
                _rigidbody.velocity = Vector3.zero;
                _rigidbody.simulated = true;
                _rigidbody.gravityScale = 0;
                _rigidbody.angularDrag = 200;
                _rigidbody.AddForce(Vector2.right * 3, ForceMode2D.Force);
                GameManager.CameraManager.UpdatePlayerTarget(GameManager.PlayerManager.player);
                GameManager.PlayerManager.player.localPosition = Vector3.up * 0.3f;
                StartCoroutine("AutoJumpPlayer");
                break;
            case 3:
                GameManager.CameraManager.Init();
                StopCoroutine("AutoJumpPlayer");
                GameManager.CameraManager.playerCamera.gameObject.SetActive(false);
                // Coin packs are bought with real money through MobileManager.
                int sellCount = m_SkinPanel.sellInfo.Length;
                for (int i = 0; i < sellCount; i++)
                {
                    SellInfo _sell = m_SkinPanel.sellInfo[i];
                    // _sell is declared inside the loop, so each button buys its own pack.
                    _sell.Sell_Buy = () =>
                    {
                        Debug.Log("购买金币");
                        MobileManager.UseRMBBuy(_sell.sellDetail.id, (product) =>
                        {
                            // Coins are granted only inside the purchase callback. The amount is
                            // cast to int both for the gold and for the popup.
                            m_SaveManager.ChangeGold((int)_sell.sellDetail.coin);
                            GameManager.UIManager.GetItemsPanel.ShowItem((int)_sell.sellDetail.coin, false);
                            m_SkinPanel.Coin = m_SaveManager.gold;
                        });
                    };
                }
                break;
        }
    }
    /// <summary>
    /// 更新球界面的信息.
    /// </summary>
    public void UpdateBallInfo()
    {
        // Every ball tile's flags are rebuilt from the shop data. Worn is decided by comparing the
        // id with the parsed saved playerSkin.
        BallSkinInfo[] ballsInfo = m_SkinPanel.ballsInfo;
        foreach (var _ball in ballsInfo)
        {
            _ball.m_IsBought = m_shopDataManager.CheckIsBought(_ball.m_Detail.id);
            _ball.m_IsUnLocked = m_shopDataManager.CheckIsUnlock(_ball.m_Detail.id);
            _ball.m_IsChecked = m_shopDataManager.CheckIsChecked(_ball.m_Detail.id);
            _ball.m_IsWore = _ball.m_Detail.id == int.Parse(m_SaveManager.playerSkin);
            _ball.UpdateInfo();
        }
    }
    /// <summary>
    /// 更新外环界面信息.
    /// </summary>
    public void UpdateRingInfo()
    {
        // Same refresh for ring tiles, compared against the saved ring skin.
        RingSkinInfo[] ringsInfo = m_SkinPanel.ringsInfo;
        foreach (var _ring in ringsInfo)
        {
            _ring.m_IsBought = m_shopDataManager.CheckIsBought(_ring.m_Detail.id);
            _ring.m_IsUnLocked = m_shopDataManager.CheckIsUnlock(_ring.m_Detail.id);
            _ring.m_IsChecked = m_shopDataManager.CheckIsChecked(_ring.m_Detail.id);
            _ring.m_IsWore = _ring.m_Detail.id == int.Parse(m_SaveManager.ringSkin);
            Debug.Log("物品id：" + _ring.m_Detail.id + "--购买：" + _ring.m_IsBought + "--解锁：" + _ring.m_IsUnLocked);

            _ring.UpdateInfo();
        }
    }
    /// <summary>
    /// 特效界面更新信息.
    /// </summary>
    /// <param name="PanelID">面板编号.</param>
    public void ChangePanel(int PanelID)
    {
        // Switching type always selects its green variant first. The equip target ID is that
        // variant's id.
        EffectSkinInfo _effectInfo = m_SkinPanel.effectsInfo;
        _effectInfo.UpdateBtn(PanelID);
        _effectInfo.CurrentType = _effectInfo.type[PanelID].ClickType;
        _effectInfo.CurrentColor = ParticleColor.Green;
        _effectInfo.type[PanelID].ColorBtn = _effectInfo.type[PanelID].m_Green;
        _effectInfo.ID = _effectInfo.type[PanelID].m_Green.id;

        // Replaced on every call, so only the latest handler is attached to this type's button.
        _effectInfo.type[PanelID].Btn_Click = () =>
        {
            UpdateEffectInfo(PanelID);
            _effectInfo.UpdateShow();
            ChangeParticle(_effectInfo.CurrentColor, _effectInfo.CurrentType);
        };
        // The preview is redrawn at once with the type's current colour and type.
        UpdateEffectInfo(PanelID);
        _effectInfo.UpdateShow();
        ChangeParticle(_effectInfo.CurrentColor, _effectInfo.CurrentType);
    }
    /// <summary>
    /// 特效面板颜色更新
    /// </summary>
    /// <param name="index">Index.</param>
    public void UpdateEffectInfo(int index)
    {
        // Each of the six colour variants is marked bought or worn.
        Effect_TypePanel effectType = m_SkinPanel.effectsInfo.type[index];
        effectType.m_Blue.isBought = m_shopDataManager.CheckIsBought(effectType.m_Blue.id);
        effectType.m_Green.isBought = m_shopDataManager.CheckIsBought(effectType.m_Green.id);
        effectType.m_Modular.isBought = m_shopDataManager.CheckIsBought(effectType.m_Modular.id);
        effectType.m_Purple.isBought = m_shopDataManager.CheckIsBought(effectType.m_Purple.id);
        effectType.m_Red.isBought = m_shopDataManager.CheckIsBought(effectType.m_Red.id);
        effectType.m_Yellow.isBought = m_shopDataManager.CheckIsBought(effectType.m_Yellow.id);

        // The saved particle string is parsed once per variant. It must hold an integer or
        // int.Parse throws.
        effectType.m_Blue.isWore = effectType.m_Blue.id == int.Parse(m_SaveManager.particle);
        effectType.m_Green.isWore = effectType.m_Green.id == int.Parse(m_SaveManager.particle);
        effectType.m_Modular.isWore = effectType.m_Modular.id == int.Parse(m_SaveManager.particle);
        effectType.m_Purple.isWore = effectType.m_Purple.id == int.Parse(m_SaveManager.particle);
        effectType.m_Red.isWore = effectType.m_Red.id == int.Parse(m_SaveManager.particle);
        effectType.m_Yellow.isWore = effectType.m_Yellow.id == int.Parse(m_SaveManager.particle);
    }
    public void ChangeParticle(ParticleColor color, ParticleType type)
    {
        // Colour and type are set before ShowParticle so the preview uses both. The follow effect
        // is turned off.
        GameManager.ParticleManager.Color = color;
        GameManager.ParticleManager.Type = type;
        GameManager.ParticleManager.ShowParticle();
        GameManager.ParticleManager.ShowFollowEffect(false);
    }
    /// <summary>
    /// 自动跳跃.
    /// </summary>
    IEnumerator AutoJumpPlayer()
    {
        // Loops until stopped by name in SkinClickClose or UpdateInfo. WaitForSeconds counts
        // scaled time, so the pushes stop while timeScale is 0.
        while (true)
        {
            yield return new WaitForSeconds(5);
            GameManager.PlayerManager.player.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 3, ForceMode2D.Force);
        }
    }
    /// <summary>
    /// 检查新皮肤解锁
    /// </summary>
    public void CheckAchievementFinish()
    {
        // A ring or ball neither bought nor unlocked whose condition now holds is queued and then
        // marked unlocked, so a later call won't queue it again.
        RingSkinInfo[] ringsInfo = m_SkinPanel.ringsInfo;
        foreach (var _ring in ringsInfo)
        {
            _ring.m_IsBought = m_shopDataManager.CheckIsBought(_ring.m_Detail.id);
            _ring.m_IsUnLocked = m_shopDataManager.CheckIsUnlock(_ring.m_Detail.id);
            if (!_ring.m_IsBought && !_ring.m_IsUnLocked)
            {
                if(m_SaveManager.unlockDataManager.isUnlock(_ring.m_Detail.unlockType, _ring.m_Detail.unlockLevel))
                {
                    m_AchievementListId.Add(_ring.m_Detail.id);
                    // The unlock text is the localized condition, with the required count put in
                    // as {0}.
                    string context = string.Format(LanguageMananger.Get(_ring.m_Detail.unlockCondition), m_SaveManager.unlockDataManager.GetDataList(_ring.m_Detail.unlockType, _ring.m_Detail.unlockLevel));
                    m_AchievementListContext.Add(context);
                    m_SaveManager.unlockDataManager.CheckUnlockSkinCount();
                    m_shopDataManager.SetUnlock(_ring.m_Detail.id);
                }
            }
            // Every item's progress percent is logged on each call, including items already owned.
            int per = m_SaveManager.unlockDataManager.AchievementPercent(_ring.m_Detail.unlockType, _ring.m_Detail.unlockLevel);
            MobileManager.CheckPoint("achievement_level", _ring.m_Detail.id.ToString(), per.ToString(), string.Empty);
        }
        BallSkinInfo[] ballsInfo = m_SkinPanel.ballsInfo;
        foreach (var _ball in ballsInfo)
        {
            _ball.m_IsBought = m_shopDataManager.CheckIsBought(_ball.m_Detail.id);
            _ball.m_IsUnLocked = m_shopDataManager.CheckIsUnlock(_ball.m_Detail.id);
            if (!_ball.m_IsBought && !_ball.m_IsUnLocked)
            {
                if (m_SaveManager.unlockDataManager.isUnlock(_ball.m_Detail.unlockType, _ball.m_Detail.unlockLevel))
                {
                    m_AchievementListId.Add(_ball.m_Detail.id);
                    string context = string.Format(LanguageMananger.Get(_ball.m_Detail.unlockCondition), m_SaveManager.unlockDataManager.GetDataList(_ball.m_Detail.unlockType, _ball.m_Detail.unlockLevel));
                    m_AchievementListContext.Add(context);
                    m_SaveManager.unlockDataManager.CheckUnlockSkinCount();
                    m_shopDataManager.SetUnlock(_ball.m_Detail.id);
                }
            }
            int per = m_SaveManager.unlockDataManager.AchievementPercent(_ball.m_Detail.unlockType, _ball.m_Detail.unlockLevel);
            MobileManager.CheckPoint("achievement_level", _ball.m_Detail.id.ToString(), per.ToString(), string.Empty);
        }
        // Tiles are refreshed after the new unlocks so their flags show them.
        UpdateBallInfo();
        UpdateRingInfo();
        // New entries are appended, so if older ones are still queued the popup starts again from
        // the first entry of the combined lists.
        if (m_AchievementListId.Count > 0)
        {
            index_id = 0;
            m_GetItemsPanel.Context = m_AchievementListContext[0];
            m_GetItemsPanel.ShowItem(m_AchievementListId[0], true);
        }
    }
    /// <summary>
    /// 检查做出按钮皮肤提示，主界面提示以及游戏内提示．
    /// </summary>
    public void CheckNewSkin()
    {
        // Counts skins that are owned or unlocked but not yet seen, across rings and balls.
        int count = 0;
        RingSkinInfo[] ringsInfo = m_SkinPanel.ringsInfo;
        foreach (var _ring in ringsInfo)
        {
            _ring.m_IsBought = m_shopDataManager.CheckIsBought(_ring.m_Detail.id);
            _ring.m_IsUnLocked = m_shopDataManager.CheckIsUnlock(_ring.m_Detail.id);
            _ring.m_IsChecked = m_shopDataManager.CheckIsChecked(_ring.m_Detail.id);
            if (!_ring.m_IsChecked)
            {
                if (_ring.m_IsBought || _ring.m_IsUnLocked)
                {
                    count++;
                }
            }
        }
        BallSkinInfo[] ballsInfo = m_SkinPanel.ballsInfo;
        foreach (var _ball in ballsInfo)
        {
            _ball.m_IsBought = m_shopDataManager.CheckIsBought(_ball.m_Detail.id);
            _ball.m_IsUnLocked = m_shopDataManager.CheckIsUnlock(_ball.m_Detail.id);
            _ball.m_IsChecked = m_shopDataManager.CheckIsChecked(_ball.m_Detail.id);
            if (!_ball.m_IsChecked)
            {
                if (_ball.m_IsBought || _ball.m_IsUnLocked)
                {
                    count++;
                }
            }
        }
        //  更新.
        m_OpenPanel.NewSkinNumber = count;
        // The same count goes to both the main and the in-game badge.
        m_InGamePanel.NewSkinNumber = count;
    }
    public void UpdateScore(int currentScores)
    {
        // Only the in-game label is updated. Saving the score is left to other code.
        m_InGamePanel.Score = currentScores;
    }
    /// <summary>
    /// Controll the Music.
    /// </summary>
    public void MusicControl()
    {
        // The saved flag is toggled first, then copied to whichever of the main and pause panels
        // is visible and to the sound manager.
        bool mute = !GameManager.SaveManager.isMute;
        GameManager.SaveManager.ChangeMute(mute);
        if (m_OpenPanel.gameObject.activeInHierarchy)
        {
            m_OpenPanel.isMute = mute;
        }
        if (m_PausePanel.gameObject.activeInHierarchy)
        {
            m_PausePanel.isMute = mute;
        }
        GameManager.soundManager.isMute = mute;

        GameManager.soundManager.PlayClickSound();
    }
    /// <summary>
    /// Controll the vibration.
    /// </summary>
    public void VibrationControl()
    {
        // Same toggle as MusicControl, for vibration. The sound manager is not changed.
        bool shake = !GameManager.SaveManager.isShake;
        GameManager.SaveManager.ChangeShake(shake);
        if (m_OpenPanel.gameObject.activeInHierarchy)
        {
            m_OpenPanel.isShakeMobile = shake;
        }
        if (m_PausePanel.gameObject.activeInHierarchy)
        {
            m_PausePanel.isShakeMobile = shake;
        }
        GameManager.soundManager.PlayClickSound();
    }
    /// <summary>
    /// leaderboard.
    /// </summary>
    public void OnClickLeaderboard()
    {
        // Shows the leaderboard, then plays the click sound.
        LeaderboardManager.GetInstance().ShowLeaderboard();
        GameManager.soundManager.PlayClickSound();
    }
    /// <summary>
    /// get reward.
    /// </summary>
    public void OnClickGift()
    {
        // Marks today's gift as taken and hides the button, grants 25 coins and shows them in the
        // popup.
        GameManager.SaveManager.ChangePlayTime();
        m_OpenPanel.m_giftBtn.gameObject.SetActive(false);
        GameManager.SaveManager.ChangeGold(25);
        GameManager.UIManager.InGamePanel.Coin = GameManager.SaveManager.gold;
        GameManager.UIManager.GetItemsPanel.ShowItem(25, false);
        // An empty close callback replaces any earlier one, such as the one LookVideoForCoin sets.
        GameManager.UIManager.GetItemsPanel.GetItems_OnClose = () =>
        {
        };
        //rate us
        MobileManager.ShowRateUs();
    }
    /// <summary>
    /// Remove the ADs
    /// </summary>
    public void OnClickNoAds()
    {
        MobileManager.CheckPoint("noads", string.Empty, string.Empty, string.Empty);
        // Entitlement is saved and applied only inside the purchase callback. The click sound
        // plays right away.
        MobileManager.UseRMBBuy("com.evvotix.flappydunk_noads", (product) =>
        {
            Debug.Log("已经购买无广告");
            m_SaveManager.ChangeNoAds(true);
            MobileManager.NoAds(true);
        });
        GameManager.soundManager.PlayClickSound();
    }
    /// <summary>
    /// share
    /// </summary>
    public void Share()
    {
        // Used by both the Open and Fail panels.
        LeaderboardManager.GetInstance().Share();
        Debug.Log("分享");
        GameManager.soundManager.PlayClickSound();
    }
    /// <summary>
    /// 改变到挑战失败的状态
    /// </summary>
    public void ReturnToLevel()
    {
        // A failed challenge counts a play. Interstitials start once more than three plays have
        // been counted, as in ReplayGame.
        MobileManager.CheckPoint("challenge_fail", string.Empty, m_LevelPanel.id.ToString(), string.Empty);
        m_SaveManager.ChangePlayTimes();
        Debug.Log("失败次数：" + GameManager.SaveManager.PlayTimes);
        if (GameManager.SaveManager.PlayTimes > 3)
        {
            MobileManager.ShowInterstitial(m_SaveManager.isNoAds);
        }
        m_InGamePanel.Hide();
        m_ChallengePanel.Reset = false;
        // OpenOpenPanel runs its refresh (time scale, music, achievements, badges) and is then
        // hidden at once, so the challenge screen opens with that state in place.
        OpenOpenPanel();
        m_OpenPanel.Hide();
        OpenChallengePanel();
        // Set last because OpenOpenPanel set the state to Open.
        GameManager.gameState = GameState.Challenge;
    }
    /// <summary>
    /// 完成关卡.
    /// </summary>
    public void FinishLevel()
    {
        Debug.Log("完成关卡：" + m_LevelPanel.id);
        // Records the finish by level id, which OpenChallengePanel reads for its finished count.
        GameManager.SaveManager.shopDataManager.FinishLevel(m_LevelPanel.id);
        MobileManager.CheckPoint("challenge_success", string.Empty, m_LevelPanel.id.ToString(), string.Empty);
    }
}
