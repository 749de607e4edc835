/*
 * Plays the game from a fresh start using Play's Start, Run, Tap and Miss helpers, and checks two
 * things: the console lines it prints ([audio], [ads], [url]) and the scene objects it finds by
 * name. Each test builds a new Play, which deletes the prefs file, so a test that needs a bonus
 * mode unlocked sets the "bird" pref itself before StartGame. Time moves only through "wait"
 * commands, so each timed assertion brackets the expected moment with one wait before it and one
 * after it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the design, played through the example's scenes and commands.</summary>
public class JobTests : Play
{
    /// <summary>
    /// Find gives null for an object that isn't active, so reading a toggle that is missing throws
    /// instead of returning false.
    /// </summary>
    static bool On(string toggle)
    {
        return Find(toggle).GetComponent<Toggle>().isOn;
    }

    [Fact]
    public void MainMenu_SplashFadesOut_CrossPromotionShown_BannerHidden()
    {
        string started = Start("Main");
        Assert.Contains("[ads] Chartboost interstitial", started);
        Assert.Contains("Show Admob Banner : False", started);
        // At 2.5 s the splash is expected to be part way through its fade, and at 3.1 s it is
        // expected to be gone.
        Run("wait 2.5");
        Assert.InRange(Find("splashWin").GetComponent<CanvasGroup>().alpha, 0.3f, 0.7f);
        Run("wait 0.6");
        Assert.False(Active("splashWin"));
    }

    [Fact]
    public void MainMenuPlay_ArrowHitsTheTarget_ThenModeChooserLoads()
    {
        Start("Main");
        Assert.Contains("[audio] shoot", Run("click btPlay"));
        // The hit sound must come within 0.3 s of the shot, and the arrow must then sit exactly
        // where the target is.
        Assert.Contains("[audio] hit", Run("wait 0.3"));
        Assert.Equal(Find("target").transform.position, Find("arrow").transform.position);
        Assert.False(Active("arrowHead"));
        Run("wait 0.5");
        Assert.True(Active("WinPlayMode"));
    }

    [Fact]
    public void RateLikeAndMoreGames_OpenStoreAddresses_ShowMoreApps()
    {
        Start("Main");
        string said = Run("click btRate", "click btLike", "click btMoreGames");
        Assert.Contains("[url] market://details?id=com.example.archery", said);
        Assert.Contains("[url] https://www.facebook.com/example", said);
        Assert.Contains("[ads] Chartboost more apps", said);
    }

    [Fact]
    public void ModeChooser_LoadsTheMode_HidesBonusModesBeforeFirstBird_HomeGoesBack()
    {
        Start("Main");
        Run("click btPlay", "wait 1");
        Assert.False(Active("btRobinHood"));
        // Clicking a button that is hidden is expected to print a notice and trigger nothing.
        Assert.Contains("No active button btHunter", Run("click btHunter"));
        Run("click btTime");
        Assert.Equal(GameManager.GameMode.Time, bowAndArrow.Instance.gameMode);
        Assert.True(Active("Time"));
        Assert.False(Active("Free"));
        Run("click btBack", "click btHome");
        Assert.True(Active("WinMain"));
    }

    [Fact]
    public void Free_TargetScoresByRing_BirdDiesFallsAndUnlocksBonusModesForGood()
    {
        StartGame("btFree");
        Assert.Single(Engine.objects, g => g.name == "Bird(Clone)");
        Assert.Equal("Hit a bird to unlock Robin Hood and Hunter", Text("txtBonus"));
        // The first tap only starts the round; the tap at (6, 0) is then aimed at the target's
        // centre, which scores 10.
        Run("tap 0 0");
        Tap(new Vector3(6, 0));
        Assert.Contains("[audio] hit", Run("wait 0.3"));
        Assert.Equal("10", Text("txtScore"));
        Assert.Equal("10", Find("RisingText(Clone)").GetComponent<TextMesh>().text);
        var number = Object.Instantiate(Find("RisingText(Clone)").GetComponent<RisingText>());
        // With these arguments, the clone is expected to rise about one unit in 0.5 s and to be
        // destroyed by 1.05 s; comparing it with null is how these tests detect a destroyed
        // object.
        number.setup(3, 1, 2);
        float from = number.transform.position.y;
        Run("wait 0.5");
        Assert.InRange(number.transform.position.y - from, 0.9f, 1.1f);
        Run("wait 0.55");
        Assert.True(number == null);

        var bird = Find("Bird(Clone)");
        Tap(bird.transform.position);
        Assert.Contains("[audio] coin", Run("wait 0.3"));
        Assert.Equal("20", Text("txtScore"));
        // A hit bird carries the arrow as its child; the score goes from 10 to 20, and the bird
        // then falls and is destroyed within 2.5 s.
        Assert.Equal(bird.transform, Find("arrow").transform.parent);
        float y = bird.transform.position.y;
        Run("wait 0.5");
        Assert.True(bird.transform.position.y < y);
        Run("wait 2");
        Assert.True(bird == null);
        Assert.Equal(0, Find("WinMenu").GetComponent<CanvasGroup>().alpha);
        // Once the old bird is destroyed, a new "Bird(Clone)" is expected to exist.
        Assert.True(Find("Bird(Clone)") != null);

        // Prefs are deleted only when the test is built, so the unlock from the bird above is
        // still saved here.
        Start("Main");
        Run("click btPlay", "wait 1");
        Assert.True(Active("btRobinHood") && Active("btHunter"));
        Run("click btFree");
        Assert.False(Active("txtBonus"));
    }

    [Fact]
    public void Time_CountsDownFromSixty_BirdAddsFiveSeconds_GameOverAtZero()
    {
        StartGame("btTime");
        Run("tap 0 0", "wait 9.5");
        // 9.5 s into a 60 s clock, the display shows 50.
        Assert.Equal("50", Text("txtTime"));
        Tap(Find("Bird(Clone)").transform.position);
        Run("wait 0.9");
        // 60 - (9.5 + 0.9) + 5 = 54.6 is shown as 54, so the bird added five seconds.
        Assert.Equal("54", Text("txtTime"));
        Run("wait 54");
        // After another 54 s, 64.4 s have passed against a budget of 65 s, so the game is not over
        // yet; one more second crosses zero.
        Assert.False(Active("WinGameOver"));
        Run("wait 1");
        Assert.True(Active("WinGameOver"));
        Assert.Equal("0", Text("txtTime"));
    }

    [Fact]
    public void Endless_MissesMarkTheToggles_GameOverAtTheThird()
    {
        StartGame("btEndless");
        Run("tap 0 0");
        Tap(new Vector3(6, 0));
        Run("wait 0.3");
        // A hit does not mark a toggle; each miss turns on the next toggle, and the third miss
        // ends the game.
        Assert.False(On("tEndless0"));
        Miss(2);
        Assert.True(On("tEndless0") && On("tEndless1"));
        Assert.False(On("tEndless2") || Active("WinGameOver"));
        Miss(1);
        Assert.True(On("tEndless2"));
        Assert.True(Active("WinGameOver"));
        // After game over, a tap must not fire another shot.
        Assert.DoesNotContain("[audio] shoot", Tap(new Vector3(6, 0)));
    }

    [Fact]
    public void RobinHood_TargetMoves_BirdsGiveNothing_GameOverAtTheFifthArrow()
    {
        // The bonus modes stay hidden until the "bird" pref is set.
        PlayerPrefs.SetInt("bird", 1);
        StartGame("btRobinHood");
        Run("tap 0 0", "wait 0.5");
        // The target is expected to have moved up more than 0.4 within 0.5 s.
        Assert.True(Find("target").transform.position.y > 0.4f);
        var bird = Find("Bird(Clone)");
        Tap(bird.transform.position);
        Run("wait 0.3");
        Assert.False(bird.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal("0", Text("txtScore"));
        // The bird falls but scores nothing, and it still uses up an arrow, so that arrow plus
        // three misses makes four, and the fifth arrow ends the game.
        Assert.True(On("tBonus0"));
        Miss(3);
        Assert.False(Active("WinGameOver"));
        Miss(1);
        Assert.True(On("tBonus4"));
        Assert.True(Active("WinGameOver"));
        float y = Find("target").transform.position.y;
        Run("wait 0.5");
        // The target is expected to stop moving once the game is over.
        Assert.Equal(y, Find("target").transform.position.y);
    }

    [Fact]
    public void Hunter_NoTarget_ThreeBirds_GameOverAtTheFifthArrow()
    {
        PlayerPrefs.SetInt("bird", 1);
        StartGame("btHunter");
        Assert.Equal(3, Engine.objects.Count(g => g.name == "Bird(Clone)"));
        Run("tap 0 0");
        Assert.False(Active("target"));
        // This tap aims where the target would stand, and it scores nothing because the target is
        // inactive.
        Tap(new Vector3(6, 0));
        Run("wait 0.3");
        Miss(3);
        Assert.False(Active("WinGameOver"));
        Miss(1);
        Assert.Equal("0", Text("txtScore"));
        Assert.True(Active("WinGameOver"));
    }

    [Fact]
    public void GameOver_PlayStartsANewRound_BackGoesToModes_InterstitialEverySecondTime()
    {
        StartGame("btEndless");
        for (int round = 1; round <= 2; round++)
        {
            Run("tap 0 0");
            Assert.DoesNotContain("[ads] ", Miss(3));
            Assert.True(Active("WinGameOver"));
            // Game over must show no ad right away; the interstitial is expected within 1.1 s, and
            // only on the second game over.
            Assert.Equal(round == 2, Run("wait 1.1").Contains("[ads] "));
            if (round == 1)
            {
                Assert.Contains("[url] market://details?id=com.example.archery", Run("click btRate"));
                Assert.Contains("[audio] shoot", Run("click btPlay"));
                Run("wait 0.9");
                Assert.False(Active("WinGameOver"));
                Assert.False(On("tEndless0"));
            }
        }
        Run("click btBack");
        Assert.True(Active("WinPlayMode"));
    }

    [Fact]
    public void AdsTestScreen_ShowsEachAdAfterFiveSeconds_RewardResult_ChartboostSceneRefused()
    {
        Start("TestAds");
        // Each pair holds a button and the line expected from it; "[ads] " alone accepts any ad.
        var shown = new[]
        {
            ("bt_ShowAds", "[ads] "), ("bt_ShowAdmob", "[ads] AdMob interstitial"), ("bt_UnityAds", "[ads] Unity Ads video"),
            ("bt_ChartBoostAds", "[ads] AdMob interstitial"), ("bt_ShowVungleAds", "[ads] AdMob interstitial"),
            ("bt_MoreApps", "[ads] Chartboost more apps"),
        };
        foreach (var (button, ad) in shown)
        {
            // No ad may appear during the first 4.9 s, and the ad must appear within the next 0.2
            // s.
            Assert.DoesNotContain("[ads]", Run("click " + button, "wait 4.9"));
            Assert.Equal("Wait for 5s", Text("txtInfo"));
            Assert.Contains(ad, Run("wait 0.2"));
        }
        Run("click btGetReward");
        Assert.Equal("The ad was successfully shown.Finished", Text("txtInfo"));
        // This scene is not registered, so SceneManager prints its error and the TestAds screen
        // stays.
        Assert.Contains("Error: Scene 'ChartboostExample'", Run("click bt_TestChartBoost"));
        Assert.True(Active("TestAds"));
    }

    [Fact]
    public void GuiManager_SplashCallsBackAfterItsWaitAndFade_LoadingWindowOnAndOff()
    {
        Start("Main");
        var gui = ElriDexGUIManager.Instance;
        gui.ShowLoadingWin(true);
        Assert.True(Active("loadingWin"));
        gui.ShowLoadingWin(false);
        Assert.False(Active("loadingWin"));
        // This wait lets the main menu's own splash (gone by 3.1 s) finish before the second
        // splash starts.
        Run("wait 3.5");
        bool called = false;
        gui.ShowSplashWin(1, () => called = true);
        Run("wait 1.5");
        // With 1 as the first argument, the callback has still not run at 1.5 s, and by 2.1 s it
        // has run and the splash is hidden.
        Assert.False(called);
        Assert.True(Active("splashWin"));
        Run("wait 0.6");
        Assert.True(called);
        Assert.False(Active("splashWin"));
    }
}
