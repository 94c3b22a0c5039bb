/*
 * Plays the game's scenes frame by frame through EngineHost and checks positions, texts, scores
 * and the sound and scene lines written to the console. The engine's state is static, so parallel
 * test runs are switched off. Each test's constructor sends console output to its own writer and
 * registers the scenes again before the test loads a scene. The helpers step frames until a
 * condition holds, using the first cat's CatMove timer as the round's clock. ClickOn turns a cat's
 * world position into screen pixels, so EngineHost.Click lands on it through the camera.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Program;

// The stand-in engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes through the stand-in's frames, mouse and clicks.</summary>
public class GameTests
{
    /// <summary>
    /// Collects everything written to Console, including PlayOneShot's "sound:" lines and
    /// LoadPendingScene's "scene:" lines.
    /// </summary>
    readonly StringWriter printed = new StringWriter();

    public GameTests()
    {
        // xUnit builds a new instance for each test, so each test writes into its own writer.
        Console.SetOut(printed);
        Scenes.Register();
    }

    /// <summary>What the engine printed since the last call: sounds played and scenes loaded.</summary>
    string Printed()
    {
        string text = printed.ToString();
        // Clearing makes each call return only what was written since the previous call. Calling
        // Printed() on its own throws away earlier output.
        printed.GetStringBuilder().Clear();
        return text;
    }

    static void Until(Func<bool> done)
    {
        // The condition is checked before each frame, so nothing runs if it already holds. 10000
        // frames is 200 seconds of game time.
        for (int frame = 0; !done(); frame++)
        {
            Assert.True(frame < 10000, "it never happened");
            EngineHost.Step();
        }
    }

    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    static IEnumerable<GameObject> Cats() => EngineHost.Objects.Where(o => o.name.StartsWith("nekonade "));

    static void ClickOn(string cat)
    {
        Vector3 world = Position("nekonade " + cat);
        // Inverts ScreenPointToRay for the camera at the origin, 108 pixels per unit: a cat at
        // (5.5, 2) is clicked at (960 + 594, 540 + 216) = (1554, 756).
        EngineHost.Click(960 + world.x * Camera.PixelsPerUnit, 540 + world.y * Camera.PixelsPerUnit);
    }

    /// <summary>Loads GameScene and plays to that second of the cats' first cycle.</summary>
    static CatTouch StartRound(float catSeconds)
    {
        EngineHost.Load("GameScene");
        Until(() => Get<GameSceneDirector>("GameSceneDirector").gameActive);
        // The first cat's CatMove timer measures the cycle. The first Until waits out the
        // countdown, so the timer belongs to the round.
        Until(() => Get<CatMove>("nekonade sironeko").time >= catSeconds);
        return Get<CatTouch>("Main Camera");
    }

    static void UntilNextCycle(float catSeconds)
    {
        CatMove timer = Get<CatMove>("nekonade sironeko");
        // If the timer is already past catSeconds, the first wait lasts until it wraps below it,
        // and the second wait lasts until it climbs back. The helper lands on the same moment of
        // the next cycle, never the current one.
        Until(() => timer.time < catSeconds);
        Until(() => timer.time >= catSeconds);
    }

    static void PlayToResultBoard() => Until(() => Position("resultboard").y == 0);

    [Fact]
    public void TitleStartButtonPlaysItsSoundFadesOutAndLoadsGameScene()
    {
        EngineHost.Load("TitleScene");
        // 55 frames is enough for the fade-in to disable the panel, which would otherwise block
        // the click.
        Wait(1.1f);
        Image panel = Get<Image>("Panel");

        EngineHost.Click(960, 230);
        Assert.Contains("sound: kettei", Printed());
        Wait(0.5f);
        Assert.True(panel.enabled);
        // Half of the fade-out's second has passed, and the scene has not changed yet.
        Assert.InRange(panel.color.a, 0.4f, 0.6f);
        Assert.Equal("TitleScene", SceneManager.GetActiveScene().name);

        Wait(0.6f);
        Assert.Equal(1f, panel.color.a);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TutorialButtonShowsTheTutorialAndBackRestoresTheTitle()
    {
        EngineHost.Load("TitleScene");
        Wait(1.1f);

        EngineHost.Click(960, 130);
        Assert.Equal(new Vector3(0, 0, 0), Position("nekonade tutoreal"));
        Assert.Equal(new Vector3(960, 50, 0), Position("back"));
        Assert.Equal(new Vector3(2000, 2000, 0), Position("start"));

        EngineHost.Click(960, 50);
        Assert.Equal(new Vector3(2000, 2000, 0), Position("nekonade tutoreal"));
        Assert.Equal(new Vector3(2000, 2000, 0), Position("back"));
        Assert.Equal(new Vector3(960, 230, 0), Position("start"));
    }

    [Fact]
    public void PanelFadesInOverASecondAndThenHides()
    {
        EngineHost.Load("TitleScene");
        Image panel = Get<Image>("Panel");

        Wait(0.5f);
        Assert.True(panel.enabled);
        Assert.InRange(panel.color.a, 0.4f, 0.6f);

        Wait(0.6f);
        Assert.False(panel.enabled);
        Assert.Equal(0f, panel.color.a);
    }

    [Fact]
    public void ARoundCountsDownPlaysSixtySecondsShowsFinishAndTheResultBoard()
    {
        EngineHost.Load("GameScene");
        GameSceneDirector director = Get<GameSceneDirector>("GameSceneDirector");
        Text countdown = Get<Text>("countdown");
        Until(() => !Get<Image>("Panel").enabled);
        List<string> shown = new List<string>();
        Until(() =>
        {
            // Only texts shown on screen (y below 1080) are recorded, once each while they stay
            // unchanged.
            if (countdown.transform.position.y < 1080 && shown.LastOrDefault() != countdown.text)
            {
                shown.Add(countdown.text);
            }
            return director.gameActive;
        });
        Assert.Equal(new[] { "3", "2", "1", "START" }, shown);

        Wait(10);
        Assert.Equal("じかん: 49", Get<Text>("time").text);

        Until(() => countdown.text == "FINISH");
        Assert.Equal("じかん: 0", Get<Text>("time").text);
        Assert.Equal(new Vector3(960, 300, 0), countdown.transform.position);
        // The board is still up 2.9 seconds after FINISH and down 0.2 seconds later.
        Wait(2.9f);
        Assert.Equal("FINISH", countdown.text);
        Assert.Equal(12f, Position("resultboard").y);

        Wait(0.2f);
        Assert.Equal(new Vector3(0, 0, 0), Position("resultboard"));
        Assert.Equal("0", Get<Text>("result score").text);
        Assert.Equal(new Vector3(960, 600, 0), Position("result score"));
        Assert.Equal(new Vector3(960, 400, 0), Position("restart"));
        Assert.Equal(new Vector3(960, 300, 0), Position("title"));
    }

    [Fact]
    public void ARoundStartsWhenALongFrameCrossesZero()
    {
        EngineHost.Load("GameScene");
        GameSceneDirector director = Get<GameSceneDirector>("GameSceneDirector");
        // Stops on the last frame before the countdown would reach zero.
        Until(() => director.countDown > 0 && director.countDown <= 0.02f);

        // A 0.2 s frame: the stand-in's frames are 0.02 s, so the other 0.18 s goes on the timer here.
        director.countDown -= 0.18f;
        EngineHost.Step();
        Assert.True(director.gameActive);
    }

    [Fact]
    public void CatsRiseOneUnitFromHalfToOneAndAHalfSecondsAndComeBackDown()
    {
        // At 0.45 seconds the cats have not begun to rise, so this position is the sunk height.
        StartRound(0.45f);
        float sunk = Position("nekonade kurobuti").y;
        CatMove timer = Get<CatMove>("nekonade kurobuti");

        Until(() => timer.time >= 1.55f);
        Assert.Equal(sunk + 1, Position("nekonade kurobuti").y, 0.05f);

        Until(() => timer.time >= 4.05f);
        Assert.Equal(sunk, Position("nekonade kurobuti").y, 0.05f);
    }

    [Fact]
    public void SunkCatsAreShuffledOneToEachHole()
    {
        EngineHost.Load("GameScene");
        HashSet<Vector3> sironekoHoles = new HashSet<Vector3>();
        void AssertOneCatInEachHole() => Assert.Equal(
            Scenes.Holes.OrderBy(h => (h.x, h.y)),
            Cats().Select(c => c.transform.position).OrderBy(p => (p.x, p.y)));

        // Checks after every frame that each hole holds exactly one cat, while recording where
        // sironeko has been. More than one position shows the shuffle moves it.
        for (int frame = 0; frame < 100; frame++)
        {
            EngineHost.Step();
            AssertOneCatInEachHole();
            sironekoHoles.Add(Position("nekonade sironeko"));
        }
        Assert.True(sironekoHoles.Count > 1);

        Until(() => Get<GameSceneDirector>("GameSceneDirector").gameActive);
        UntilNextCycle(0.45f);
        AssertOneCatInEachHole();
    }

    [Fact]
    public void ClickingRisenCatsScoresWithTheHitSound()
    {
        // At 2 seconds into the cycle the cats have risen. Mikeneko adds 500 and sironeko 100, so
        // the total is 600.
        CatTouch touch = StartRound(2);

        ClickOn("mikeneko");
        Assert.Equal(500, touch.score);
        Assert.Contains("sound: tataku", Printed());

        ClickOn("sironeko");
        Assert.Equal(600, touch.score);
        Assert.Equal("こうふくど: 600", Get<Text>("score").text);
    }

    [Fact]
    public void CatsFaceTheMouseAcrossTheirThresholds()
    {
        EngineHost.Load("GameScene");
        // A cat faces -1 once the mouse x passes its group's threshold. MaxValue means kuroneko
        // never flips.
        Dictionary<string, float> thresholds = new Dictionary<string, float>
        {
            ["mikeneko"] = 200, ["tyatora"] = 480, ["sironeko"] = 1450, ["kurobuti"] = 1700, ["kuroneko"] = float.MaxValue,
        };

        foreach (float x in new[] { 100f, 300f, 1000f, 1500f, 1800f })
        {
            EngineHost.MoveMouse(x, 540);
            EngineHost.Step();
            foreach (GameObject cat in Cats())
            {
                // Trims the name the same way Scenes.Game does to pick the rotation component.
                float threshold = thresholds[cat.name.Substring("nekonade ".Length).TrimEnd('1', '2')];
                Assert.Equal(x > threshold ? -1 : 1, cat.transform.localScale.x);
            }
        }
    }

    [Fact]
    public void RestartOnTheResultBoardReloadsGameSceneFromTheStart()
    {
        StartRound(2);
        ClickOn("sironeko");
        PlayToResultBoard();
        Assert.Equal("100", Get<Text>("result score").text);
        Printed();

        // The restart button sits at (960, 400) once the result board is shown.
        EngineHost.Click(960, 400);
        Assert.Contains("sound: kettei", Printed());
        Wait(1.1f);
        Assert.Contains("scene: GameScene", Printed());
        Assert.Equal("こうふくど: 0", Get<Text>("score").text);
        Assert.Equal("じかん: 60", Get<Text>("time").text);
        // After the reload the new round is still counting down, so its score is 0 and it is not
        // yet active.
        Wait(0.1f);
        Assert.Equal(0, Get<CatTouch>("Main Camera").score);
        Assert.False(Get<GameSceneDirector>("GameSceneDirector").gameActive);
    }

    [Fact]
    public void TitleOnTheResultBoardLoadsTitleScene()
    {
        // Zero makes the second wait end as soon as the round is active.
        StartRound(0);
        PlayToResultBoard();

        EngineHost.Click(960, 300);
        Assert.Contains("sound: kettei", Printed());
        Wait(1.1f);
        Assert.Equal("TitleScene", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("start"));
    }

    [Fact]
    public void LowCatsTakeFiveHundredButNeverBelowZeroWithTheScoldSound()
    {
        CatTouch touch = StartRound(2);

        // The scold from 0 keeps the score at 0. Afterwards 500 + 500 - 500 leaves 500.
        ClickOn("kuroneko");
        Assert.Equal(0, touch.score);
        Assert.Contains("sound: shikaru", Printed());

        ClickOn("mikeneko");
        ClickOn("mikeneko1");
        ClickOn("kuroneko1");
        Assert.Equal(500, touch.score);
    }

    [Fact]
    public void ACatScoresOncePerRiseAndOnlyWhileSironekoIsUp()
    {
        CatTouch touch = StartRound(0.45f);
        // At 0.45 seconds the cat is still sunk, so the click scores nothing.
        ClickOn("sironeko1");
        Assert.Equal(0, touch.score);

        Until(() => Get<CatMove>("nekonade sironeko").time >= 2);
        ClickOn("sironeko1");
        Printed();
        // A second click in the same rise neither scores nor plays a sound.
        ClickOn("sironeko1");
        Assert.Equal(100, touch.score);
        Assert.DoesNotContain("sound", Printed());

        // In the next cycle the same cat scores again.
        UntilNextCycle(2);
        ClickOn("sironeko1");
        Assert.Equal(200, touch.score);
    }
}
