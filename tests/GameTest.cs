using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a first launch, with the outside services answering as a new session.
/// </summary>
public abstract class GameTest
{
    protected Host Host;

    protected GameTest()
    {
        File.Delete(PlayerPrefs.FilePath);
        MobileManager.Reset();
        AndroidManager.PendingRewards = 0;
        Launch();
    }

    /// <summary>
    /// Quits (PlayerPrefs are saved) and starts again on the same data.
    /// </summary>
    protected void Relaunch()
    {
        PlayerPrefs.Save();
        Launch();
    }

    /// <summary>
    /// Starts and waits until every panel has loaded.
    /// </summary>
    private void Launch()
    {
        Host = Host.Start();
        EngineLoop.RunFor(1.5f);
    }

    /// <summary>
    /// Quits, moves the saved days and the last login back by the given days, and starts again.
    /// </summary>
    protected void RelaunchNextDay(int days = 1)
    {
        string yesterday = DateTime.Now.AddDays(-days).ToShortDateString();
        PlayerPrefs.SetString("date", yesterday);
        PlayerPrefs.SetString("Save_ID_LastPlayDay", yesterday);
        string login = PlayerPrefs.GetString("Save_ID_LastLoginTimes");
        PlayerPrefs.SetString("Save_ID_LastLoginTimes", DateTime.Now.AddDays(-days) + login.Substring(login.IndexOf(',')));
        Relaunch();
    }

    protected void Tap(string path)
    {
        Assert.True(Host.Tap(path), "could not tap " + path);
    }

    /// <summary>
    /// Runs frames, then what the screen shows and the log since the last look.
    /// </summary>
    protected string Wait(float seconds)
    {
        EngineLoop.RunFor(seconds);
        return Host.Report();
    }

    protected string Screen()
    {
        return Host.Report();
    }

    protected static SaveManager Save
    {
        get { return GameManager.SaveManager; }
    }
}
