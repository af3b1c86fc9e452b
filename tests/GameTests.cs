/*
 * Runs the console host in process through Host.Start and Host.Run and checks the game's rules by
 * reading PlayerPrefs, the active scene objects and the captured console output. The scene,
 * PlayerPrefs and Console are all static and shared, so the tests run one at a time. Next and Meet
 * set the rocket's position directly and step single frames, so a collision can be caused on
 * demand without steering.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from empty PlayerPrefs and the host's MenuScene, with the host's output captured.
public class GameTests
{
    /// <summary>
    /// A new writer for each test, so output.ToString() holds only this test's reports and the
    /// stub's "Ad shown" lines.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // The stub's PlayerPrefs lives in memory for the whole run, so values from an earlier test
        // would carry over without this.
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
    }

    static void Play(params string[] commands)
    {
        // Loading MenuScene clears the scene list, so nothing from the previous test is left.
        Host.Start();
        foreach (var command in commands)
            Host.Run(command);
    }

    static int Pref(string key) => PlayerPrefs.GetInt(key);
    /// <summary>
    /// Throws NullReferenceException when no active object has that name.
    /// </summary>
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    /// <summary>
    /// Matching is case-sensitive, so "space" picks up space1 to space4 but not SpaceImage copies.
    /// </summary>
    static string[] Active(string prefix) => GameObject.sceneObjects.Where(o => o.activeInHierarchy && o.name.StartsWith(prefix)).Select(o => o.name).ToArray();

    // Waits, the rocket parked out of the way, for an object whose tag starts with tag above y 0.
    static GameObject Next(string tag)
    {
        GameObject found;
        // A tag prefix matches several kinds at once: "Clone" finds Clone1 to Clone4, and
        // "BonusObj" finds BonusObj and BonusObj2 to BonusObj4.
        for (int frame = 0; (found = GameObject.sceneObjects.FirstOrDefault(o => o.activeInHierarchy && o.tag.StartsWith(tag) && o.transform.position.y > 0)) == null; frame++)
        {
            Assert.True(frame < 2000);
            // Parked at y 20, the rocket is 14 units from anything spawned at y 6, so it cannot
            // collide while the test waits.
            GameObject.Find("Rocket").transform.position = new Vector3(0, 20, 0);
            Host.Run("wait 1");
        }
        return found;
    }

    // Puts the rocket just below it, so that they meet in the next frame.
    static GameObject Meet(string tag)
    {
        var target = Next(tag);
        // Half a unit apart on y and none on x is inside the host's overlap test, which needs less
        // than 1 on both axes.
        GameObject.Find("Rocket").transform.position = target.transform.position + new Vector3(0, -0.5f, 0);
        Host.Run("wait 1");
        return target;
    }

    [Fact]
    public void PlayLoadsPlaySceneWithTheFirstBackground()
    {
        Play("click ButtonImage");
        Assert.Equal("PlayScene", Host.sceneName);
        Assert.Equal(new[] { "space1" }, Active("space"));
    }

    [Fact]
    public void AnAdGivesFiftyRocketBaks()
    {
        // Nonzero before the ad, so the 0 asserted afterwards shows that watching an ad resets the
        // count.
        PlayerPrefs.SetInt("AdsCount", 7);
        Play("click AdsButton");
        Assert.Contains("Ad shown", output.ToString());
        Assert.Equal((50, 0), (Pref("Money"), Pref("AdsCount")));
    }

    [Fact]
    public void BuyingTakesThePriceOnlyWhenTheMoneyIsThere()
    {
        PlayerPrefs.SetInt("Money", 120);
        Play("click space4", "click space3");
        // 120 falling to 20 shows that space4 cost 100 and set Buy2; the 20 left cannot pay for
        // space3, so Buy3 stays 0.
        Assert.Equal((20, 1, 0), (Pref("Money"), Pref("Buy2"), Pref("Buy3")));
        Assert.Equal(new[] { "Chosen1" }, Active("Chosen"));
    }

    [Fact]
    public void ChoosingNeedsTheBackgroundBoughtAndShowsItsMarkAlone()
    {
        PlayerPrefs.SetInt("Buy3", 1);
        // space4's background is marked bought by Buy3, so it can be chosen; space2's is not, so
        // Space stays 4.
        Play("click space4", "click space2");
        Assert.Equal(4, Pref("Space"));
        Assert.Equal(new[] { "Chosen4" }, Active("Chosen"));
        Host.Run("click space1");
        Assert.Equal(1, Pref("Space"));
        Assert.Equal(new[] { "Chosen1" }, Active("Chosen"));
    }

    [Fact]
    public void TheMenuLabelsShowTheMoneyAndThePrices()
    {
        PlayerPrefs.SetInt("Money", 70);
        PlayerPrefs.SetInt("Buy2", 1);
        Play();
        Assert.Equal(new[] { "RocketBaks: 70", "Buy 50", "Bought", "Buy 150" }, new[] { "MoneyMenu", "BuyText1", "BuyText2", "BuyText3" }.Select(Text));
    }

    [Fact]
    public void DraggingSteersAndTiltsTheRocketUpToTheEdge()
    {
        Play("click ButtonImage", "drag ControllerRight 40");
        // This report is printed after the 40 drag frames but before the release, so it shows the
        // tilt; once released, the image is level again.
        Assert.Contains("RocketImage Untagged 3.1 -4 -19", output.ToString());
        Assert.Equal(0, GameObject.Find("RocketImage").transform.rotation.eulerAngles.z);
        Host.Run("drag ControllerLeft 80");
        Assert.Contains("RocketImage Untagged -3.1 -4 19", output.ToString());
        Assert.InRange(GameObject.Find("Rocket").transform.position.x, -3.11f, -3f);
    }

    [Fact]
    public void EachGeneratorDropsAnObstacleOrARocketBakAgainAndAgain()
    {
        Play("click ButtonImage");
        // For each generator, the one active object at its x whose tag belongs to it: Clone1 or
        // BonusObj for the first, CloneN or BonusObjN for the others. Single throws if there is
        // none or more than one.
        GameObject[] Falling() => Enumerable.Range(1, 4).Select(i => GameObject.sceneObjects.Single(o => o.activeInHierarchy
            && o.transform.position.x == GameObject.Find("Generator" + i).transform.position.x && (o.tag == "Clone" + i || o.tag == (i == 1 ? "BonusObj" : "BonusObj" + i)))).ToArray();
        var first = Falling();
        // One frame after spawning at y 6, each object is at 5.94, checked to three decimals.
        Assert.All(first, o => Assert.Equal(5.94f, o.transform.position.y, 3));
        GameObject.Find("Rocket").transform.position = new Vector3(0, 20, 0);
        Host.Run("wait 850");
        Assert.All(first, o => Assert.False(o.activeInHierarchy));
        Assert.All(Falling(), o => Assert.InRange(o.transform.position.y, 0f, 6f));
    }

    [Fact]
    public void TouchingARocketBakCountsItAndDropsIt()
    {
        Play("click ButtonImage");
        var rocketBak = Meet("BonusObj");
        // In the frame of the meeting the bonus is counted and moved to y -6; it is hidden one
        // frame later.
        Assert.Equal((1, -6f), (Pref("CurMoney"), rocketBak.transform.position.y));
        Host.Run("wait 1");
        Assert.Equal("RocketBaks: 1", Text("Money"));
        Assert.False(rocketBak.activeInHierarchy);
    }

    [Fact]
    public void TheScoreCountsEveryTenFramesBesideTheRecord()
    {
        PlayerPrefs.SetInt("Score", 7);
        Play("click ButtonImage", "wait 29");
        // The Text keeps its line break; only Host.Print strips it.
        Assert.Equal("Score: 3 \n(Record: 7)", Text("Score"));
    }

    [Fact]
    public void AnObstacleEndsTheRunBanksItsRocketBaksAndBeatsTheRecord()
    {
        PlayerPrefs.SetInt("Money", 10);
        // Waiting 29 frames builds a score of at least 3 first, so it beats the record of 0 left
        // by the cleared prefs.
        Play("click ButtonImage", "wait 29");
        Meet("BonusObj");
        Meet("Clone");
        // The run's single RocketBak is added to the 10 already banked, and the game-over count
        // goes from 0 to 1.
        Assert.Equal((11, 0, 0, 1), (Pref("Money"), Pref("CurMoney"), Pref("CurScore"), Pref("AdsCount")));
        Assert.InRange(Pref("Score"), 3, 1000);
        Assert.DoesNotContain("Ad shown", output.ToString());
        // Only the panel and its buttons are still found; the rocket and both controllers are
        // gone.
        Assert.Equal(new[] { "Panel", "Replay", "Home" }, new[] { "Rocket", "ControllerLeft", "ControllerRight", "Panel", "Replay", "Home" }.Where(name => GameObject.Find(name) != null));
    }

    [Fact]
    public void TheTwentyFifthGameOverShowsAnAdAndKeepsAHigherRecord()
    {
        // One game over short of 25, so this run's game over is the one that shows an ad and
        // resets the count.
        PlayerPrefs.SetInt("AdsCount", 24);
        PlayerPrefs.SetInt("Score", 1000);
        Play("click ButtonImage", "wait 29");
        Meet("Clone");
        Assert.Contains("Ad shown", output.ToString());
        Assert.Equal((0, 1000), (Pref("AdsCount"), Pref("Score")));
        Assert.InRange(Pref("CurScore"), 3, 1000);
    }

    [Fact]
    public void ReplayStartsANewRunAndHomeShowsTheBankedMoney()
    {
        Play("click ButtonImage");
        Meet("BonusObj");
        Meet("Clone");
        Host.Run("click Replay");
        Assert.Null(GameObject.Find("Panel"));
        Meet("Clone");
        Host.Run("click Home");
        // Only the first run collected a RocketBak, so the bank holds exactly 1.
        Assert.Equal("RocketBaks: 1", Text("MoneyMenu"));
    }

    [Fact]
    public void TheChosenBackgroundFallsAndDropsAgain()
    {
        PlayerPrefs.SetInt("Space", 3);
        Play("click ButtonImage", "wait 1");
        Assert.Equal(new[] { "space3" }, Active("space"));
        var copy = GameObject.FindWithTag("Space");
        Assert.Equal(("SpaceImage3", -0.02f), (copy.name, copy.transform.position.y));
        Host.Run("wait 410");
        Assert.False(copy.activeInHierarchy);
        Assert.InRange(GameObject.FindWithTag("Space").transform.position.y, -1f, 0f);
    }

    [Fact]
    public void TheFlamesTakeTurnsAndAFallingRocketBakTurns()
    {
        Play("click ButtonImage");
        // Over 12 single frames, exactly one flame is active each time, and exactly two different
        // flames are seen.
        Assert.Equal(2, Enumerable.Range(0, 12).Select(_ => { Host.Run("wait 1"); return Assert.Single(Active("Fire")); }).Distinct().Count());
        var rocketBak = Next("BonusObj");
        var angle = rocketBak.transform.rotation.eulerAngles.z;
        Host.Run("wait 5");
        // Five frames add 5 degrees, one per frame.
        Assert.Equal(angle + 5, rocketBak.transform.rotation.eulerAngles.z, 3);
    }
}
