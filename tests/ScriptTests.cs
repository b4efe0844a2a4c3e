/*
 * Drives each script by hand through PlayerLoop and its public members, then checks which scenes
 * it loaded. The constructor hooks SceneManager.sceneLoaded to collect scene names into loads, and
 * Dispose unhooks it. Engine state is static, so saved keys, the quit flag, the clock and the
 * scene list carry over from test to test. A test that depends on that state sets it up itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is static, so one test runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this list starts empty every time.
    /// </summary>
    readonly List<string> loads = new List<string>();

    public ScriptTests()
    {
        SceneManager.sceneLoaded += loads.Add;
    }

    public void Dispose()
    {
        // Without this, lists from earlier instances would keep collecting loads.
        SceneManager.sceneLoaded -= loads.Add;
    }

    [Theory]
    [InlineData("Play", "1")]
    [InlineData("Practice", "Practice")]
    [InlineData("Rules", "Rules")]
    [InlineData("backmainmenu", "Main Menu")]
    [InlineData("fourbyfour", "4x4")]
    [InlineData("fivebyfive", "5x5")]
    [InlineData("sixbysix", "6x6")]
    public void MainMenuButtonsLoadTheirScenes(string button, string scene)
    {
        var menu = new MainMenu { PracticeGame = "Practice" };
        // Zero seconds runs Start before the button is pressed.
        PlayerLoop.Play(menu, 0);

        typeof(MainMenu).GetMethod(button).Invoke(menu, null);

        // Exactly one load is expected, so loading twice or not at all fails.
        Assert.Equal(new[] { scene }, loads);
    }

    [Fact]
    public void LoadingErasesSavedKeysAndQuitAsksTheGameToQuit()
    {
        var menu = new MainMenu();
        PlayerPrefs.SetString("level", "12");

        menu.Loading();
        Assert.False(PlayerPrefs.HasKey("level"));

        menu.Quit();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void TimerCountsDownToTimesUpAndStops()
    {
        var timer = new Timer { countdownText = new Text(), timeLeft = 3, canvas1 = new GameObject(), canvasstopwin = new GameObject() };
        // Set to true first, so the next assertion shows that Start resets it.
        Timer.isgameOver = true;

        PlayerLoop.Play(timer, 0);
        Assert.False(Timer.isgameOver);
        Assert.False(timer.canvas1.activeSelf);

        var shown = new List<string>();
        for (int second = 0; second < 4; second++)
        {
            // Each call advances the shared clock by 64 frames of 1/64 s before the text is read.
            PlayerLoop.Play(timer, 1);
            shown.Add(timer.countdownText.text);
        }
        Assert.Equal(new[] { "3", "2", "1", "Times Up!" }, shown);
        Assert.True(Timer.isgameOver);
        Assert.True(timer.canvas1.activeSelf);
        Assert.False(timer.canvasstopwin.activeSelf);

        // Three more seconds after Times Up check that timeLeft stays at 0.
        PlayerLoop.Play(timer, 3);
        Assert.Equal(0, timer.timeLeft);
    }

    [Theory]
    [InlineData(ShowResult.Finished, "26")]
    [InlineData(ShowResult.Skipped, "26")]
    [InlineData(ShowResult.Failed, "25")]
    [InlineData(null, null)]
    public void ShowAdsLoadsTheLevelOrReloadsTheSceneOnAFailedAd(ShowResult? ad, string scene)
    {
        // Loading "25" first makes it the active scene, so a reload after a failed ad reports
        // "25"; loads is cleared after Start so only the ad's loads count.
        SceneManager.LoadScene("25");
        var script = new AdThenLevel26();
        PlayerLoop.Play(script, 0);
        loads.Clear();
        // null means no ad is ready, and then no load is expected.
        Advertisement.readyAd = ad;

        script.ShowAds();

        Assert.Equal(scene == null ? new string[0] : new[] { scene }, loads);
    }

    [Fact]
    public void EveryAdThenLevelLoadsItsLevel()
    {
        var scripts = typeof(MainMenu).Assembly.GetTypes().Where(type => type.Name.StartsWith("AdThenLevel")).ToList();
        // The fixed count of 30 catches a script added or removed; each must load the scene named
        // by its suffix, so AdThenLevel26 loads "26".
        Assert.Equal(30, scripts.Count);

        foreach (var type in scripts)
        {
            loads.Clear();
            type.GetMethod("LoadLevel").Invoke(Activator.CreateInstance(type), null);
            Assert.Equal(new[] { type.Name.Substring("AdThenLevel".Length) }, loads);
        }
    }
}
