/*
 * Plays the game through GameTest, which starts each test on a first launch with empty
 * PlayerPrefs. Each test taps named paths on the host and moves time forward with Wait. It also
 * calls game methods by name with string arguments through Host.Call, to skip actual play. It then
 * checks the report text and the SaveManager state. In the report, each panel is a line and each
 * of its children is an indented "Panel/child: value" line, with logged calls shown as "log:"
 * lines. Relaunch and RelaunchNextDay save PlayerPrefs and start the game again on the same data,
 * so tests can check what persists and what changes on a new day.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game does, played from the start by taps, waits and the stage's
/// calls.
/// </summary>
public class PlayTests : GameTest
{
    [Fact]
    public void Launch_GrantsStarterSkinsShowsMainScreenAndKeepsData()
    {
        // A fresh launch is expected to grant three starter items: ball 1, ring 31 and effect 45
        // (Acid, Green). The first day should count as one login.
        string screen = Screen();
        Assert.Contains("Panel_Open/m_FaceSkin: <ball_1>", screen);
        Assert.Contains("Panel_Open/m_BestScores: 0", screen);
        Assert.Contains("Panel_Open/m_Music: 开", screen);
        Assert.Equal(3, Save.skinCount);
        Assert.Equal("31", Save.ringSkin);
        Assert.Equal("45/Acid/Green", Save.particle + "/" + Save.particleType + "/" + Save.particleColor);
        Assert.Equal(1, Save.unlockDataManager.GetSaveList(UnlockType.total_login, 0));
        // Sets best score 30 and last score 12 by calling the SaveManager methods by name, with no
        // run played.
        Host.Call("SaveManager.ChangeScoreTop", new[] { "30" });
        Host.Call("SaveManager.ChangeScoreLast", new[] { "12" });

        // After the relaunch the scores persist. The skin count stays 3, so the starter grant is
        // not repeated on a later launch.
        Relaunch();
        screen = Screen();
        Assert.Contains("Panel_Open/m_BestScores: 30", screen);
        Assert.Contains("Panel_Open/m_LastScores: 12", screen);
        Assert.Equal(3, Save.skinCount);
        Assert.True(Save.shopDataManager.CheckIsBought(45));
    }

    [Fact]
    public void DailyGift_CountsDownThenGives25GoldOncePerDay()
    {
        // Launch has already run 1.5 s of frames, so the timer reads 1:58. After 119 more seconds
        // it reads claimable.
        Assert.Contains("Panel_Open/m_giftBtn/m_Time: 1:58", Screen());
        Assert.Contains("[Panel_Open/m_giftBtn] disabled", Screen());
        // Host.Tap returns false on a disabled button. The Tap helper would fail the test there.
        Assert.False(Host.Tap("Panel_Open/m_giftBtn"));
        Assert.Contains("Panel_Open/m_giftBtn/m_Time: 可领取", Wait(119f));
        Tap("Panel_Open/m_giftBtn");
        string screen = Screen();
        Assert.Contains("Panel_GetItems/m_Item: 金币 +25", screen);
        // Claiming also logs a rate-us request, and the gift button leaves the screen.
        Assert.Contains("log: [MobileManager] rate us", screen);
        Assert.DoesNotContain("m_giftBtn", screen);
        Assert.Equal(25, Save.gold);

        // The same day, the gift stays hidden. RelaunchNextDay backdates the saved date, last play
        // day and last login by one day, so the button comes back disabled and gold stays 25.
        Relaunch();
        Assert.DoesNotContain("m_giftBtn", Screen());
        RelaunchNextDay();
        Assert.Contains("[Panel_Open/m_giftBtn] disabled", Screen());
        Assert.Equal(25, Save.gold);
    }

    [Fact]
    public void Settings_ToggleOnMainAndPauseScreensAndAreSaved()
    {
        Tap("Panel_Open/m_MusicBtn");
        Tap("Panel_Open/m_VibrationBtn");
        string screen = Screen();
        Assert.Contains("Panel_Open/m_Music: 关", screen);
        Assert.Contains("Panel_Open/m_Vibration: 关", screen);
        // Muting music is expected to reach the sound manager at once, not only the saved setting.
        Assert.True(GameManager.soundManager.isMute);

        Relaunch();
        // After the relaunch the saved flags are mute on and vibration off. The pause screen shows
        // the same state, and toggling there unmutes both the save and the sound manager.
        Assert.True(Save.isMute && !Save.isShake);
        Assert.True(GameManager.soundManager.isMute);
        Tap("Panel_Open/m_StartBtn");
        Tap("Panel_InGame/m_PauseBtn");
        Assert.Contains("Panel_Pause/m_Music: 关", Screen());
        Tap("Panel_Pause/m_MusicBtn");
        Assert.Contains("Panel_Pause/m_Music: 开", Screen());
        Assert.False(Save.isMute || GameManager.soundManager.isMute);
    }

    [Fact]
    public void UnlimitedRun_PausesResumesAfterCountdownReplaysAndGoesHome()
    {
        Tap("Panel_Open/m_StartBtn");
        Assert.Equal(GameState.InGame, GameManager.gameState);
        // Puts 5 on the score label by calling UIManager directly.
        Host.Call("UIManager.UpdateScore", new[] { "5" });
        Assert.Contains("Panel_InGame/m_Score: 5", Screen());
        Tap("Panel_InGame/m_PauseBtn");
        // Pausing freezes the time scale at 0.
        Assert.Equal(0f, Time.timeScale);
        Tap("Panel_Pause/m_ContinueBtn");
        // Continue starts a 3-2-1 countdown. Time stays frozen at 1 after 2 s, and play resumes at
        // scale 1 once the countdown has gone after the third second.
        Assert.Contains("Panel_InGame/TimeDown: 3", Screen());
        Assert.Contains("Panel_InGame/TimeDown: 1", Wait(2f));
        Assert.Equal(0f, Time.timeScale);
        Assert.DoesNotContain("TimeDown", Wait(1f));
        Assert.Equal(1f, Time.timeScale);

        Tap("Panel_InGame/m_PauseBtn");
        // Replay from the pause screen must restore the time scale to 1 and reset the score to 0.
        Tap("Panel_Pause/m_ReplayBtn");
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("Panel_InGame/m_Score: 0", Screen());
        Tap("Panel_InGame/m_PauseBtn");
        Tap("Panel_Pause/m_MainBtn");
        Assert.StartsWith("Panel_Open", Screen());

        Tap("Panel_Open/m_StartBtn");
        // The skin shop opened during a run returns to the run when closed, without showing the
        // main screen.
        Tap("Panel_InGame/m_ShopBtn");
        Assert.StartsWith("Panel_Skin", Screen());
        Tap("Panel_Skin/m_CloseBtn");
        Assert.Equal(GameState.InGame, GameManager.gameState);
        Assert.DoesNotContain("Panel_Open", Screen());
    }

    [Fact]
    public void Revive_ByVideoContinuesAndWithoutVideoByInterstitial()
    {
        Tap("Panel_Open/m_StartBtn");
        // The arguments are the score and then the top score: the fail screen later shows 15 from
        // "15", and 30 as the top score. The revive countdown starts at 5.
        Host.Call("UIManager.ShowRevivePanel", new[] { "12", "30" });
        Assert.Contains("Panel_Revive/m_Time: 5", Screen());
        // With a video ready, the revive closes the panel within 0.2 s and play continues. It
        // raises both the second-chance count and the use_life counter to 1.
        Tap("Panel_Revive/m_ReviveBtn");
        Assert.DoesNotContain("Panel_Revive", Wait(0.2f));
        Assert.Equal(GameState.InGame, GameManager.gameState);
        Assert.Equal(1, Save.SecondChanceCount);
        Assert.Equal(1, Save.unlockDataManager.GetSaveList(UnlockType.use_life, 0));

        // With no video ready, the revive still counts (2 in total). It shows the not-ready tip
        // and logs an interstitial instead.
        MobileManager.VideoReady = false;
        Host.Call("UIManager.ShowRevivePanel", new[] { "13", "30" });
        Tap("Panel_Revive/m_ReviveBtn");
        string screen = Wait(0.2f);
        Assert.Contains("Panel_Tip/m_Text: 视频没有准备好", screen);
        Assert.Contains("log: [MobileManager] interstitial", screen);
        Assert.DoesNotContain("Panel_Revive", screen);
        Assert.Equal(2, Save.SecondChanceCount);

        Host.Call("UIManager.ShowRevivePanel", new[] { "14", "30" });
        // After Skip, the report is expected to begin with the tip panel and then the in-game
        // panel, with no other panel ahead of them.
        Tap("Panel_Revive/m_SkipBtn");
        Assert.StartsWith("Panel_Tip\n  Panel_Tip/m_Text: 视频没有准备好\nPanel_InGame", Screen());
        Host.Call("UIManager.ShowRevivePanel", new[] { "15", "30" });
        // Letting the 5-second revive countdown lapse (5.5 s of frames) leads to the fail screen
        // with score 15.
        Assert.Contains("Panel_Fail/m_Score: 15", Wait(5.5f));
    }

    [Fact]
    public void FailScreen_DoublesCoinsOnceReplaysAndGoesHome()
    {
        Tap("Panel_Open/m_StartBtn");
        // Calls the GameCoin property setter by its accessor name to give the run 7 coins.
        Host.Call("StageManager.set_GameCoin", new[] { "7" });
        Host.Call("UIManager.ShowRevivePanel", new[] { "12", "30" });
        string screen = Wait(5.5f);
        Assert.Contains("Panel_Fail/m_Coin: 7", screen);
        Assert.Contains("Panel_Fail/m_TopScore: 30", screen);
        Tap("Panel_Fail/m_doubleCoinBtn");
        screen = Wait(0.1f);
        // Doubling shows 14 coins and removes its button, while the saved gold reads 7 at that
        // moment.
        Assert.Contains("Panel_Fail/m_Coin: 14", screen);
        Assert.DoesNotContain("m_doubleCoinBtn", screen);
        Assert.Equal(7, Save.gold);
        Tap("Panel_Fail/m_ShareBtn");
        Assert.Contains("log: [LeaderboardManager] share", Screen());
        Tap("Panel_Fail/m_HomeBtn");
        Assert.StartsWith("Panel_Open", Screen());
        // One run has ended by this point, so the play count is 1.
        Assert.Equal(1, Save.PlayTimes);

        Tap("Panel_Open/m_StartBtn");
        // Goes straight to the fail screen without a revive countdown. Replay must return to the
        // in-game panel and state.
        Host.Call("UIManager.ChangeToFailPanel", new string[0]);
        Tap("Panel_Fail/m_ReplayBtn");
        Assert.StartsWith("Panel_InGame", Screen());
        Assert.Equal(GameState.InGame, GameManager.gameState);
    }

    [Fact]
    public void Challenge_LevelOpensStartsFailsBackToListAndFinishes()
    {
        Tap("Panel_Open/m_ChallengeBtn");
        Tap("Panel_Challenge/Level_2");
        // Level 2's goal is 5 swishes in a row.
        Assert.Contains("Panel_Level/m_Describe: 连续 5 次空心入框", Screen());
        Tap("Panel_Level/m_BackBtn");
        Assert.StartsWith("Panel_Challenge", Screen());
        Tap("Panel_Challenge/Level_2");
        Tap("Panel_Level/m_StartBtn");
        Assert.Contains("Panel_InGame/m_Mode: 挑战模式", Screen());
        // Finishing and returning is expected to mark level 2 as done once, and to move the list
        // counter to 1/2.
        Host.Call("UIManager.FinishLevel", new string[0]);
        Host.Call("UIManager.ReturnToLevel", new string[0]);
        string screen = Screen();
        Assert.Contains("Panel_Challenge/Level_2/m_State: 已完成 1次", screen);
        Assert.Contains("Panel_Challenge/m_Level: 1/2", screen);
        Tap("Panel_Challenge/m_CloseBtn");
        Assert.StartsWith("Panel_Open", Screen());
    }

    [Fact]
    public void SkinShop_EquipsOwnedOpensUnlockDialogOrBuysWithGold()
    {
        Tap("Panel_Open/m_SkinBtn");
        Tap("Panel_Skin/m_RingBtn");
        // Ring 31, the starter ring, shows as equipped.
        Assert.Contains("Panel_Skin/Rings/Ring_31/m_State: 装备中", Screen());
        // Ring 32 is the two-day login reward. On the first day its dialog shows progress 1/2 and
        // offers no video.
        Tap("Panel_Skin/Rings/Ring_32");
        string screen = Screen();
        Assert.Contains("Panel_ShowItems/m_Process: 1/2", screen);
        Assert.DoesNotContain("Panel_ShowItems/m_VideoBtn", screen);
        Tap("Panel_ShowItems/m_BackBtn");

        // With achievements off, skins are bought outright with gold. Ball 2 takes 60 gold down to
        // 10 and is marked new. Ball 3, with only 10 gold left, opens the watch-video offer
        // instead.
        GameManager.Instance.IsUseAchievement = false;
        Host.Call("SaveManager.ChangeGold", new[] { "60" });
        Tap("Panel_Skin/m_BallBtn");
        Tap("Panel_Skin/Balls/Ball_2");
        Assert.Contains("Panel_Skin/Balls/Ball_2/m_State: 新", Screen());
        Assert.Equal(10, Save.gold);
        Tap("Panel_Skin/Balls/Ball_3");
        Assert.StartsWith("Panel_LookVideo", Screen());
        Tap("Panel_LookVideo/m_BackBtn");
        Tap("Panel_Skin/Balls/Ball_2");
        screen = Screen();
        Assert.Contains("Panel_Skin/Balls/Ball_2/m_State: 装备中", screen);
        // Tapping an owned skin equips it. The count becomes 4/80: three starter items plus ball
        // 2.
        Assert.Contains("Panel_Skin/m_Process: 4/80", screen);
        Tap("Panel_Skin/m_CloseBtn");
        // Closing the shop must update both the main screen's face and the player's sprite.
        Assert.Contains("Panel_Open/m_FaceSkin: <ball_2>", Screen());
        Assert.Equal("ball_2", GameManager.PlayerManager.player.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void UnlockDialog_BuysWithGoldOrUnlocksByVideo()
    {
        Tap("Panel_Open/m_SkinBtn");
        Tap("Panel_Skin/Balls/Ball_2");
        string screen = Screen();
        // With achievements on by default, ball 2 unlocks by watching one video, and no video has
        // been watched yet.
        Assert.Contains("Panel_ShowItems/m_Describe: 观看1次视频", screen);
        Assert.Contains("Panel_ShowItems/m_Process: 0/1", screen);
        Tap("Panel_ShowItems/m_VideoBtn");
        // The video reward arrives within 0.1 s and closes the dialog. It marks ball 2 unlocked
        // rather than bought.
        screen = Wait(0.1f);
        Assert.Contains("Panel_GetItems/m_Item: 皮肤 2", screen);
        Assert.DoesNotContain("Panel_ShowItems", screen);
        Assert.True(Save.shopDataManager.CheckIsUnlock(2));
        Tap("Panel_GetItems/m_BackBtn");

        Host.Call("SaveManager.ChangeGold", new[] { "100" });
        Tap("Panel_Skin/Balls/Ball_3");
        Tap("Panel_ShowItems/m_BuyBtn");
        // Buying ball 3 spends all 100 gold, leaving 0. The unlock of ball 2 persists across the
        // relaunch.
        Assert.True(Save.shopDataManager.CheckIsBought(3));
        Assert.Equal(0, Save.gold);
        Relaunch();
        Assert.True(Save.shopDataManager.CheckIsUnlock(2));
    }

    [Fact]
    public void CoinsForVideo_Gives25AndReturnsWhereOpened()
    {
        Tap("Panel_Open/m_SkinBtn");
        Tap("Panel_Skin/Balls/Ball_3");
        // With 0 gold, the buy button opens the watch-video offer. After the 25-gold reward, going
        // back returns to the unlock dialog rather than to the shop.
        Tap("Panel_ShowItems/m_BuyBtn");
        Tap("Panel_LookVideo/m_VideoBtn");
        Assert.Contains("Panel_GetItems/m_Item: 金币 +25", Wait(0.1f));
        Assert.Equal(25, Save.gold);
        Tap("Panel_GetItems/m_BackBtn");
        Assert.StartsWith("Panel_ShowItems", Screen());
    }

    [Fact]
    public void Effects_PickColourBuyEquipAndPreview()
    {
        Tap("Panel_Open/m_SkinBtn");
        Tap("Panel_Skin/m_EffectBtn");
        Assert.Contains("Panel_Skin/Effects/m_State: 装备中", Screen());
        // Picking a colour previews it at once: the player gains an Acid_Red child.
        Tap("Panel_Skin/Effects/Acid/m_Red");
        Assert.Equal("Acid_Red", GameManager.PlayerManager.player.Find("Acid_Red").name);
        // With 0 gold, buying opens the video offer. With 100 gold, buying and then equipping
        // saves effect 48 as Acid Red.
        Tap("Panel_Skin/Effects/m_BuyBtn");
        Assert.StartsWith("Panel_LookVideo", Screen());
        Tap("Panel_LookVideo/m_BackBtn");
        Host.Call("SaveManager.ChangeGold", new[] { "100" });
        Tap("Panel_Skin/Effects/m_BuyBtn");
        Tap("Panel_Skin/Effects/m_EquipBtn");
        Assert.Contains("Panel_Skin/Effects/m_State: 装备中", Screen());
        Assert.Equal("48/Acid/Red", Save.particle + "/" + Save.particleType + "/" + Save.particleColor);
        // The right button is expected to be tappable and to turn the preview camera on. Closing
        // the shop turns it off.
        Assert.True(Host.Tap("Panel_Skin/Effects/m_RightBtn"));
        Assert.True(GameManager.CameraManager.playerCamera.gameObject.activeSelf);
        Tap("Panel_Skin/m_CloseBtn");
        Assert.False(GameManager.CameraManager.playerCamera.gameObject.activeSelf);
    }

    [Fact]
    public void CoinPacks_AreUnpaidUntilTheStorePays()
    {
        Tap("Panel_Open/m_SkinBtn");
        Tap("Panel_Skin/m_CoinBtn");
        Tap("Panel_Skin/Coins/Pack_2");
        // Tapping a pack only starts the coins_1200 purchase. Gold stays 0 until MobileManager.Pay
        // completes it, which credits 1200 and updates the popup and the shop's coin label.
        Assert.Contains("purchase coins_1200: unpaid", Screen());
        Assert.Equal(0, Save.gold);
        MobileManager.Pay("coins_1200");
        string screen = Screen();
        Assert.Equal(1200, Save.gold);
        Assert.Contains("Panel_GetItems/m_Item: 金币 +1200", screen);
        Assert.Contains("Panel_Skin/m_Coin: 1200", screen);
    }

    [Fact]
    public void Achievements_QueuePopupsEquipFromPopupAndGoBack()
    {
        Tap("Panel_Open/m_StartBtn");
        Host.Call("UIManager.ShowRevivePanel", new[] { "12", "30" });
        // One revive sets use_life to 1, which makes ring 33's condition true.
        Tap("Panel_Revive/m_ReviveBtn");
        Wait(0.2f);

        // The next-day relaunch brings total_login to 2, so two rewards queue: ring 32 for two
        // login days, then ring 33 for one revive. The new-skin badge reads 2.
        RelaunchNextDay();
        string screen = Screen();
        Assert.Contains("Panel_GetItems/m_Item: 皮肤 32", screen);
        Assert.Contains("Panel_GetItems/m_Context: 累计登录2天", screen);
        Assert.Contains("Panel_Open/m_NewSkinNumber: 2", screen);
        // Equipping from the first popup sets ring 32 and shows the next popup. Backing out of
        // that one leaves ring 33 unequipped.
        Tap("Panel_GetItems/m_EquipBtn");
        Assert.Equal("32", Save.ringSkin);
        screen = Screen();
        Assert.Contains("Panel_GetItems/m_Item: 皮肤 33", screen);
        Assert.Contains("Panel_GetItems/m_Context: 复活1次", screen);
        Tap("Panel_GetItems/m_BackBtn");
        Assert.StartsWith("Panel_Open", Screen());
        Assert.Equal("32", Save.ringSkin);
    }

    [Fact]
    public void LeaderboardShareAndNoAds()
    {
        Tap("Panel_Open/m_LeaderboardBtn");
        Tap("Panel_Open/m_ShareBtn");
        // The no-ads purchase stays unpaid, so ads remain on and pausing logs an interstitial.
        Tap("Panel_Open/m_NoAdsBtn");
        string screen = Screen();
        Assert.Contains("log: [LeaderboardManager] leaderboard", screen);
        Assert.Contains("log: [LeaderboardManager] share", screen);
        Assert.Contains(": unpaid", screen);
        Assert.False(Save.isNoAds);
        Tap("Panel_Open/m_StartBtn");
        Tap("Panel_InGame/m_PauseBtn");
        Assert.Contains("log: [MobileManager] interstitial", Screen());
        Tap("Panel_Pause/m_MainBtn");

        // Paying the first entry of MobileManager.Purchases is expected to turn ads off. After
        // that, pausing shows no interstitial, and the flag survives a relaunch.
        MobileManager.Pay(MobileManager.Purchases[0].Key);
        Assert.True(Save.isNoAds);
        Tap("Panel_Open/m_StartBtn");
        Tap("Panel_InGame/m_PauseBtn");
        Assert.DoesNotContain("interstitial", Screen());
        Relaunch();
        Assert.True(Save.isNoAds);
    }

    [Fact]
    public void Notification_PendingRewardGives25Gold()
    {
        // The constructor set pending rewards to 0 before launch. A reward queued after launch
        // gives 25 gold within 1.1 s and is not given again a second time.
        AndroidManager.PendingRewards = 1;
        Assert.Contains("Panel_GetItems/m_Item: 金币 +25", Wait(1.1f));
        Assert.Equal(25, Save.gold);
        Wait(1.1f);
        Assert.Equal(25, Save.gold);
    }
}
