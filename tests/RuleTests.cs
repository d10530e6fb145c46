/*
 * xUnit tests that drive the game through GameTest helpers: they change save data through Save,
 * then Relaunch or RelaunchNextDay to check what persisted. UI tests tap buttons by "Panel/button"
 * path, let time pass with Wait, call UI methods by name through Host.Call, and read the text that
 * Screen returns. Several tests depend on call order, because counters such as second chances or
 * plays build up across the steps of a single test.
 */
using Xunit;

/// <summary>
/// The rules that play rests on: save data, unlock progress, daily counters and the branches of
/// the run's screens.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void UnlockProgress_IsCappedAtTargetAndUnlocksThere()
    {
        UnlockDataManager unlock = Save.unlockDataManager;
        // The use_skin goal at index 0 needs two calls: one call gives 50 percent, and a third
        // call still reports 2/2, so saved progress stops at the target.
        unlock.CheckUseSkinCount();
        Assert.False(unlock.isUnlock(UnlockType.use_skin, 0));
        Assert.Equal(50, unlock.AchievementPercent(UnlockType.use_skin, 0));
        unlock.CheckUseSkinCount();
        unlock.CheckUseSkinCount();
        Assert.True(unlock.isUnlock(UnlockType.use_skin, 0));
        Assert.Equal("2/2", unlock.GetSaveList(UnlockType.use_skin, 0) + "/" + unlock.GetDataList(UnlockType.use_skin, 0));
        Assert.Equal(100, unlock.AchievementPercent(UnlockType.use_skin, 0));
        // Index 1 has saved 3 from the same three calls and is still locked, so its target is
        // above 3.
        Assert.Equal(3, unlock.GetSaveList(UnlockType.use_skin, 1));
        Assert.False(unlock.isUnlock(UnlockType.use_skin, 1));
    }

    [Fact]
    public void LoginDays_CountEachDayAndKeepTheBestStreak()
    {
        // Both counters read 2 after one next-day relaunch, which means the first launch counted
        // as day one.
        RelaunchNextDay();
        Assert.Equal(2, Save.unlockDataManager.GetSaveList(UnlockType.total_login, 2));
        Assert.Equal(2, Save.unlockDataManager.GetSaveList(UnlockType.uninterrupted_login, 2));
        // Total rises by one while the streak stays 2, so the best streak is kept rather than
        // overwritten.
        RelaunchNextDay(3);
        Assert.Equal(3, Save.unlockDataManager.GetSaveList(UnlockType.total_login, 2));
        Assert.Equal(2, Save.unlockDataManager.GetSaveList(UnlockType.uninterrupted_login, 2));
        // A relaunch on the same day adds nothing to the total.
        Relaunch();
        Assert.Equal(3, Save.unlockDataManager.GetSaveList(UnlockType.total_login, 2));
        // This stores a last login one second before today's midnight, with counters 3 and 2.
        // After the relaunch these become 4 and 3, so a login on the day after the last one
        // extends the streak.
        UnityEngine.PlayerPrefs.SetString("Save_ID_LastLoginTimes", System.DateTime.Now.Date.AddSeconds(-1) + ",3,2");
        Relaunch();
        Assert.Equal(4, Save.unlockDataManager.GetSaveList(UnlockType.total_login, 2));
        Assert.Equal(3, Save.unlockDataManager.GetSaveList(UnlockType.uninterrupted_login, 2));
    }

    [Fact]
    public void ShopData_KeepsBoughtUnlockedSeenAndLevelsApart()
    {
        ShopDataManager shop = Save.shopDataManager;
        shop.SetUnlock(3);
        shop.SetChecked(4);
        shop.FinishLevel(2);
        // Before a relaunch, each flag stands alone: unlocking does not mark an item bought or
        // checked, and checking does not mark it bought or unlocked.
        Assert.False(shop.CheckIsBought(3) || shop.CheckIsChecked(3));
        Assert.False(shop.CheckIsBought(4) || shop.CheckIsUnlock(4));
        Assert.False(shop.CheckIsUnlock(1));
        Assert.False(shop.CheckLevelIsFinish(1));
        Relaunch();
        // The manager is fetched again because the relaunch replaces the instance held in the
        // earlier variable.
        shop = Save.shopDataManager;
        Assert.True(shop.CheckIsUnlock(3) && shop.CheckIsChecked(4) && shop.CheckLevelIsFinish(2));
        // Item 1 reads as bought and checked after a relaunch even though it was never set.
        Assert.True(shop.CheckIsBought(1) && shop.CheckIsChecked(1));
        // Finishing level 2 does not count it as played.
        Assert.Equal(0, shop.CheckLevelIsPlayed(2));
    }

    [Fact]
    public void Gold_NeverGoesBelowZero()
    {
        Save.ChangeGold(30);
        // With 30 gold, a change of -50 clamps the balance to 0 instead of -20.
        Save.ChangeGold(-50);
        Assert.Equal(0, Save.gold);
    }

    [Fact]
    public void Scores_TopOnlyRisesAndLastIsNeverNegative()
    {
        Save.ChangeScoreTop(20);
        // Lower values, including 0, leave the top score at 20.
        Save.ChangeScoreTop(10);
        Save.ChangeScoreTop(0);
        Assert.Equal(20, Save.scoreTop);
        Save.ChangeScoreLast(-5);
        Assert.Equal(0, Save.scoreLast);
    }

    [Fact]
    public void Particle_SameIdKeepsTypeAndEmptyColourClearsBoth()
    {
        // The stored colour is not the "Red" passed in: for id "45" the assertion expects "Green".
        Save.ChangePlayerParticle("45", "Acid", "Red");
        Assert.Equal("Green", Save.particleColor);
        Save.ChangeParticle("Acid", string.Empty);
        Assert.Equal(string.Empty, Save.particleType + Save.particleColor);
    }

    [Fact]
    public void DailyCounter_ResetsOnceOnANewDay()
    {
        // Play time on the current day makes NewDay read 1 after a same-day relaunch. The next day
        // resets it to 0, and playing again sets it back to 1.
        Save.ChangeNewDayPlayTime();
        Relaunch();
        Assert.Equal(1, Save.NewDay);
        RelaunchNextDay();
        Assert.Equal(0, Save.NewDay);
        Save.ChangeNewDayPlayTime();
        Relaunch();
        Assert.Equal(1, Save.NewDay);
    }

    [Fact]
    public void Pause_ResumeAfterGoingHomeOnceStaysInTheRun()
    {
        Tap("Panel_Open/m_StartBtn");
        Tap("Panel_InGame/m_PauseBtn");
        Tap("Panel_Pause/m_MainBtn");
        Tap("Panel_Open/m_StartBtn");
        Tap("Panel_InGame/m_PauseBtn");
        Tap("Panel_Pause/m_ContinueBtn");
        // Resuming after an earlier trip home returns to the in-game panel in the InGame state.
        Assert.StartsWith("Panel_InGame", Screen());
        Assert.Equal(GameState.InGame, GameManager.gameState);
    }

    [Fact]
    public void Pause_DuringTheResumeCountdownStaysPaused()
    {
        Tap("Panel_Open/m_StartBtn");
        Tap("Panel_InGame/m_PauseBtn");
        Tap("Panel_Pause/m_ContinueBtn");
        Wait(1f);
        // Pausing one second into the resume countdown keeps the game paused with time scale 0.
        // Resuming again restarts the countdown at 3.
        Tap("Panel_InGame/m_PauseBtn");
        Assert.StartsWith("Panel_Pause", Wait(3f));
        Assert.Equal(0f, UnityEngine.Time.timeScale);
        Tap("Panel_Pause/m_ContinueBtn");
        Assert.Contains("Panel_InGame/TimeDown: 3", Screen());
    }

    [Fact]
    public void Popup_AfterCoinsForVideoDoesNotCloseTheCoinDialogAgain()
    {
        Tap("Panel_Open/m_SkinBtn");
        Tap("Panel_Skin/Balls/Ball_3");
        Tap("Panel_ShowItems/m_BuyBtn");
        Tap("Panel_LookVideo/m_VideoBtn");
        Wait(0.1f);
        Tap("Panel_GetItems/m_BackBtn");
        Tap("Panel_ShowItems/m_BackBtn");
        Tap("Panel_Skin/m_RingBtn");
        Tap("Panel_Skin/Rings/Ring_32");
        Tap("Panel_ShowItems/m_BackBtn");
        Tap("Panel_Skin/m_CloseBtn");
        // This completes an achievement while the main screen shows. Closing its reward popup must
        // leave Panel_Open without reopening the item dialog used earlier.
        Save.unlockDataManager.CheckUseLifeTimes();
        Host.Call("UIManager.CheckAchievementFinish", new string[0]);
        Tap("Panel_GetItems/m_BackBtn");
        string screen = Screen();
        Assert.StartsWith("Panel_Open", screen);
        Assert.DoesNotContain("Panel_ShowItems", screen);
    }

    [Fact]
    public void Revive_AfterThreeSecondChancesWithoutVideoFailsAtOnce()
    {
        // Two stored chances plus the revive below make three. With no video ready, the next
        // revive prompt goes straight to the fail panel with score 2.
        Save.ChangeSecondChance();
        Save.ChangeSecondChance();
        Tap("Panel_Open/m_StartBtn");
        Host.Call("UIManager.ShowRevivePanel", new[] { "1", "9" });
        Tap("Panel_Revive/m_ReviveBtn");
        Wait(0.2f);
        MobileManager.VideoReady = false;
        Host.Call("UIManager.ShowRevivePanel", new[] { "2", "9" });
        string screen = Screen();
        Assert.Contains("Panel_Fail/m_Score: 2", screen);
        Assert.DoesNotContain("Panel_Revive", screen);
    }

    [Fact]
    public void Revive_AbortedVideoKeepsThePanelAndCountsNothing()
    {
        Tap("Panel_Open/m_StartBtn");
        Host.Call("UIManager.ShowRevivePanel", new[] { "1", "9" });
        // When the video does not finish, the revive panel stays open and no second chance is
        // recorded.
        MobileManager.VideoFinishes = false;
        Tap("Panel_Revive/m_ReviveBtn");
        Assert.StartsWith("Panel_Revive", Wait(0.2f));
        Assert.Equal(0, Save.SecondChanceCount);
    }

    [Fact]
    public void FailScreen_HidesDoubleCoinsWithoutCoinsAndShowsItAgainNextTime()
    {
        Tap("Panel_Open/m_StartBtn");
        Host.Call("UIManager.ChangeToFailPanel", new[] { "3", "9" });
        Assert.DoesNotContain("m_doubleCoinBtn", Screen());
        Tap("Panel_Fail/m_ReplayBtn");
        // Once the run holds 2 coins, the double-coin button shows again on the next fail panel.
        Host.Call("StageManager.set_GameCoin", new[] { "2" });
        Host.Call("UIManager.ChangeToFailPanel", new[] { "3", "9" });
        Assert.Contains("[Panel_Fail/m_doubleCoinBtn]", Screen());
    }

    [Fact]
    public void Replay_ShowsInterstitialsOnlyAfterTheThirdPlay()
    {
        Tap("Panel_Open/m_StartBtn");
        for (int play = 1; play <= 4; play++)
        {
            Host.Call("UIManager.ShowRevivePanel", new[] { "1", "9" });
            Tap("Panel_Revive/m_SkipBtn");
            // Each skip ends a play; only the fourth play shows an interstitial.
            Assert.Equal(play > 3, Screen().Contains("interstitial"));
        }
    }
}
