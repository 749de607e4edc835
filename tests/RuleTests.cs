/*
 * Checks the rules the job tests rest on: the target's ring scoring, one arrow in flight at a
 * time, the 60 s cap on the clock, how best scores are kept, and how toggle counts outside the
 * valid range are ignored.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, where a fault would not show in a job's own test.</summary>
public class RuleTests : Play
{
    [Fact]
    public void Target_PointsFromTenAtTheCentreToOneAtTheRim_OutsideIsAMiss_OneArrowAtATime()
    {
        StartGame("btFree");
        Run("tap 0 0");
        Tap(new Vector3(6, 0));
        // A tap while an arrow is still in flight fires nothing.
        Assert.DoesNotContain("[audio] shoot", Tap(new Vector3(-3, 3)));
        Run("wait 0.3");
        Assert.Equal("10", Text("txtScore"));
        Assert.Equal(Find("target").transform, Find("arrow").transform.parent);
        // A hit 0.95 from the centre at x = 6 scores 1, which brings the score to 11; a hit 1.05
        // below the centre misses, and the missed arrow is removed.
        Tap(new Vector3(6.95f, 0));
        Run("wait 0.3");
        Assert.Equal("11", Text("txtScore"));
        Tap(new Vector3(6, -1.05f));
        Assert.DoesNotContain("[audio] hit", Run("wait 0.3"));
        Assert.Equal("11", Text("txtScore"));
        Assert.False(Active("arrow"));
    }

    [Fact]
    public void Time_AddedSecondsNeverRaiseTheCountPastSixty()
    {
        StartGame("btTime");
        Run("tap 0 0", "wait 0.2");
        Tap(Find("Bird(Clone)").transform.position);
        // The bird hit near 0.2 s would move game over to about 65 s if its five seconds were not
        // capped, but the game is expected to end between 60.4 s and 61.4 s.
        Run("wait 60.2");
        Assert.False(Active("WinGameOver"));
        Run("wait 1");
        Assert.True(Active("WinGameOver"));
    }

    [Fact]
    public void BestScore_RaisedOnlyWhenBeaten_KeptPerModeAcrossARestart()
    {
        StartGame("btEndless");
        // The first round scores 10 with a centre hit; the second scores 1 with a rim hit, so the
        // best score must stay at 10.
        foreach (var (hit, best) in new[] { (6f, "Best : 10"), (6.95f, "Best : 10") })
        {
            Run("tap 0 0");
            Tap(new Vector3(hit, 0));
            Run("wait 0.3");
            Miss(3);
            Assert.Equal(best, Text("txtBest"));
            Run("click btPlay", "wait 0.9");
        }
        // A new start reads the best score back from the "bestEndless" pref.
        StartGame("btEndless");
        Run("tap 0 0");
        Miss(3);
        Assert.Equal("Best : 10", Text("txtBest"));
        Assert.Equal(10, PlayerPrefs.GetInt("bestEndless"));
    }

    [Fact]
    public void Toggles_OutOfRangeCountsAreIgnored()
    {
        StartGame("btEndless");
        // There are three endless toggles and five bonus toggles, so -1, 3 and 5 are all out of
        // range; each call must throw nothing and turn no toggle on.
        WinGame.Instance.SetEndlessCound(-1);
        WinGame.Instance.SetEndlessCound(3);
        WinGame.Instance.SetBonusCound(5);
        foreach (var go in Engine.objects)
        {
            var toggle = go.GetComponent<UnityEngine.UI.Toggle>();
            Assert.False(toggle != null && toggle.isOn);
        }
    }
}
