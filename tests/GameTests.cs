/*
 * Drives the game as a player would: Play hands command strings such as "wait 1", key names,
 * "click Play" or "mouse 0" to Game.Do one after another. Results are read back from the scene
 * through GameObject.Find and the tagged objects in Engine.scene, and from lines the game prints,
 * which are captured and counted. The constructor resets the static colorCycle fields and
 * Application.quit, then calls Game.Start, so each test begins at the splash scene with lane 1
 * lit.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes as a player would: keys, clicks, mouse buttons and frames, reading
/// back the objects and the printed lines.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Holds everything printed since this test began; Printed counts trimmed lines that equal its
    /// argument, so repeated messages add up.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Redirected before Game.Start so messages from the first scene are captured too.
        Console.SetOut(output);
        // These statics outlive each test, so a test that changes forward or the lit lane would
        // otherwise leak that state into the next.
        colorCycle.forward = 0;
        colorCycle.lane1Active = true;
        colorCycle.lane2Active = colorCycle.lane3Active = false;
        // ExitQuits sets this flag, and nothing else clears it.
        Application.quit = false;
        Game.Start();
    }

    /// <summary>
    /// One command string may name two inputs at once, as in "Q Keypad6".
    /// </summary>
    static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Game.Do(command);
        }
    }

    /// <summary>Leaves the splash scene for the game, whose scripts start on the next frame.</summary>
    static void InGame() => Play("wait 241");

    static GameObject Find(string name) => GameObject.Find(name);

    static GameObject[] Shapes(string tag) => Engine.scene.Where(shape => shape.tag == tag).ToArray();

    /// <summary>
    /// Trim also strips a trailing carriage return, so the count holds for either line ending.
    /// </summary>
    int Printed(string line) => output.ToString().Split('\n').Count(printed => printed.Trim() == line);

    void PlayUntil(string line)
    {
        // Gives up after 600 frames; the assertion below then fails if the line never appeared.
        for (int frame = 0; frame < 600 && Printed(line) == 0; frame++)
        {
            Play("wait 1");
        }
        Assert.NotEqual(0, Printed(line));
    }

    /// <summary>
    /// A property, so it is looked up again on each use and reads the new ScoreBoard after a scene
    /// reload.
    /// </summary>
    static ScoreBoard Score => Find("ScoreBoard").GetComponent<ScoreBoard>();

    /// <summary>
    /// The bar's x scale tracks the score: one point gives 0.2, as the scoring test checks.
    /// </summary>
    static float Bar(string name) => Find("ScoreBoard/" + name).GetComponent<UnityEngine.UI.Image>().rectTransform.localScale.x;

    /// <summary>
    /// Lane 1 wins if several flags are set, and 3 is the answer when neither 1 nor 2 is.
    /// </summary>
    static int LitLane => colorCycle.lane1Active ? 1 : colorCycle.lane2Active ? 2 : 3;

    [Fact]
    public void SplashSpinsThenLoadsTheGameOnceAfterFourSeconds()
    {
        // After 240 frames the splash is still active; the 241st frame loads the game.
        Play("wait 240");
        Assert.Equal("Splash", SceneManager.GetActiveScene().name);
        // Compared as strings, so the planet only has to differ from (0, 0, 3) at two decimals.
        Assert.NotEqual(new Vector3(0, 0, 3).ToString(), Find("World/Planet").transform.position.ToString());
        Play("wait 1");
        Assert.Equal("GameJam2017", SceneManager.GetActiveScene().name);
        // Three hundred more frames prove the game scene is not loaded a second time.
        Play("wait 300");
        Assert.Equal(1, Printed("scene GameJam2017 loaded"));
    }

    [Fact]
    public void PlayStartsTheThemeAndSendsTheMenuAway()
    {
        InGame();
        Play("wait 100");
        Assert.Equal(0, Printed("sound theme"));
        // The count rises from 1 to 2 on the 180th frame after the click.
        Play("click Play", "wait 179");
        Assert.Equal(1, Printed("sound theme"));
        Play("wait 1");
        Assert.Equal(2, Printed("sound theme"));
        Assert.True(Find("Menu").transform.position.z < 0);
        Play("wait 120");
        Assert.NotNull(Find("Menu"));
        // The menu is still there 120 frames after that, but gone 400 frames later.
        Play("wait 400");
        Assert.Null(Find("Menu"));
        Assert.Null(Find("InstructionPage"));
    }

    [Fact]
    public void InstructionsShowThePageUntilContinueSendsItAway()
    {
        InGame();
        // The page appears on exactly the 120th frame after the click.
        Play("click Instructions", "wait 119");
        Assert.Null(Find("InstructionPage"));
        Play("wait 1");
        GameObject page = Find("InstructionPage");
        Assert.NotNull(page);
        Play("wait 10");
        // After ten frames the page's texture has scrolled to a negative x offset.
        Assert.True(page.GetComponent<CanvasRenderer>().GetMaterial().offsets["_MainTex"].x < 0);
        Play("click Continue", "wait 299");
        Assert.NotNull(Find("InstructionPage"));
        Play("wait 1");
        Assert.Null(Find("InstructionPage"));
    }

    [Fact]
    public void MenuResetPutsTheMenuBackInItsFirstPose()
    {
        InGame();
        Menu menu = Find("Menu").GetComponent<Menu>();
        Play("click Play", "wait 600");
        Assert.Null(Find("Menu"));
        // Called on the component kept from before, although Find no longer returns the Menu
        // object.
        menu.MenuReset();
        Play("wait 200");
        Assert.Equal("(0.00, 10.00, 0.00) (280.00, 0.00, 0.00)", Find("Menu").transform.position + " " + Find("Menu").transform.rotation.eulerAngles);
        Assert.Null(Find("InstructionPage"));
        Play("click Instructions", "wait 120");
        Assert.NotNull(Find("InstructionPage"));
    }

    [Fact]
    public void LaneKeysShowOnlyTheChosenLanesIndicator()
    {
        InGame();
        string[] indicators = { "P1a", "P1b", "P1c", "P2a", "P2b", "P2c" };
        Play("wait 1");
        // One frame in, only the middle indicator of each player is shown; Q and Keypad6 switch to
        // the first and the third.
        Assert.Equal("P1b P2b", string.Join(" ", indicators.Where(name => Find(name) != null)));
        Play("Q Keypad6");
        Assert.Equal("P1a P2c", string.Join(" ", indicators.Where(name => Find(name) != null)));
    }

    [Fact]
    public void TwoShotsPerLaneChoiceLandAtTheLanesMarkers()
    {
        InGame();
        Play("A", "Keypad1");
        Assert.Empty(Shapes("P1Cube").Concat(Shapes("P2Cube")));
        Play("E", "S", "D", "S", "E", "A");
        Assert.Equal("(10.00, 2.00, 25.00)", Shapes("P1Sphere").Single().transform.position.ToString());
        Assert.Equal("(10.00, 2.00, 20.00)", Shapes("P1Pyramid").Single().transform.position.ToString());
        Assert.Empty(Shapes("P1Cube"));
        // The cube lands at x 0 and z 25, and player 2's pyramid at z -25.
        Play("W", "A", "Keypad5 Keypad3");
        Assert.Equal("(0.00, 2.00, 25.00)", Shapes("P1Cube").Single().transform.position.ToString());
        Assert.Equal("(0.00, 2.00, -25.00)", Shapes("P2Pyramid").Single().transform.position.ToString());
        Play("wait 10");
        // Ten frames later the cube has started to turn about x.
        Assert.NotEqual(0, Shapes("P1Cube").Single().transform.rotation.eulerAngles.x);
    }

    [Fact]
    public void CubeBeatsPyramidAndLikeShapesTie()
    {
        InGame();
        Play("Q Keypad4", "A Keypad3");
        GameObject cube = Shapes("P1Cube").Single();
        PlayUntil("sound hit");
        Assert.Empty(Shapes("P2Pyramid"));
        // The surviving cube is sent back toward player 2's side at -30.
        Assert.Equal(-30, cube.GetComponent<Rigidbody>().velocity.z);

        // A tie advances forward once and plays the tie sound once.
        Play("W Keypad5", "A Keypad1");
        // Last picks the cube just fired, since the earlier winning cube may still be in the
        // scene.
        GameObject[] tied = { Shapes("P1Cube").Last(), Shapes("P2Cube").Single() };
        PlayUntil("sound tie");
        Assert.Equal((1, 1), (colorCycle.forward, Printed("sound tie")));
        Play("wait 1");
        // Tied shapes survive the frame after the tie and are gone within the next 59.
        Assert.DoesNotContain(tied, shape => shape.destroyed);
        Play("wait 59");
        Assert.All(tied, shape => Assert.True(shape.destroyed));
    }

    [Theory]
    [InlineData("S", "Keypad1", "P1Sphere", "P2Cube", -30)]
    [InlineData("A", "Keypad2", "P2Sphere", "P1Cube", 30)]
    [InlineData("D", "Keypad2", "P1Pyramid", "P2Sphere", -30)]
    [InlineData("S", "Keypad2", "P1Sphere", "P2Sphere", 0)]
    [InlineData("D", "Keypad3", "P1Pyramid", "P2Pyramid", 0)]
    public void DuelsOfSpheresAndPyramids(string player1, string player2, string winner, string loser, float velocity)
    {
        InGame();
        // Both shots go in one command, after Q and Keypad4 choose the lanes.
        Play("Q Keypad4", player1 + " " + player2);
        GameObject survivor = Shapes(winner).Single();
        // A velocity of 0 in the data marks a tie.
        PlayUntil(velocity == 0 ? "sound tie" : "sound hit");
        if (velocity != 0)
        {
            Assert.Equal(velocity, survivor.GetComponent<Rigidbody>().velocity.z);
        }
        Play(velocity == 0 ? "wait 60" : "wait 1");
        Assert.Empty(Shapes(loser));
        // The winner survives a hit, while a tie destroys both shapes and advances forward once.
        Assert.Equal(velocity == 0, survivor.destroyed);
        Assert.Equal(velocity == 0 ? 1 : 0, colorCycle.forward);
    }

    [Fact]
    public void TheLitLaneMovesOnEveryNineTenthsOfASecond()
    {
        InGame();
        string lit = "1";
        for (int frame = 0; frame < 340; frame++)
        {
            // Reversing forward at frame 170 reverses the order of lanes.
            colorCycle.forward = frame < 170 ? 0 : 1;
            Play("wait 1");
            Assert.Equal(Color.white.ToString(), Find("PlayingField/Lane0" + LitLane).GetComponent<SpriteRenderer>().color.ToString());
            // The next lane in order, wrapping 3 back to 1, must not be white.
            Assert.NotEqual(Color.white.ToString(), Find("PlayingField/Lane0" + (LitLane % 3 + 1)).GetComponent<SpriteRenderer>().color.ToString());
            if (!lit.EndsWith(LitLane.ToString()))
            {
                lit += LitLane;
                // Each change comes 55 frames after the last: lanes 2, 3 and 1 light at frames 55,
                // 110 and 165, then after the reversal lanes 3, 2 and 1 at 220, 275 and 330,
                // giving "1231321".
                Assert.Equal((lit.Length - 1) * 55, frame);
            }
        }
        Assert.Equal("1231321", lit);
    }

    [Fact]
    public void TheLitLanePushesTheShapesInIt()
    {
        InGame();
        // Lane 1 is lit first, so only player 1's cube is pushed at this point.
        Play("Q Keypad6", "A Keypad1", "wait 20");
        Assert.True(Shapes("P1Cube").Single().GetComponent<Rigidbody>().velocity.z < 0);
        Assert.Equal(0, Shapes("P2Cube").Single().GetComponent<Rigidbody>().velocity.z);
        Play("wait 120");
        // By 140 frames player 2's lane has been lit and pushes its cube toward positive z.
        Assert.True(Shapes("P2Cube").Single().GetComponent<Rigidbody>().velocity.z > 0);
    }

    [Fact]
    public void AShapeOnTheFarSideScores()
    {
        InGame();
        Play("Q", "A", "wait 200");
        Assert.Empty(Shapes("P1Cube"));
        // The cube reaching the far side is removed and gives team 1 a point and a 0.2 bar.
        Assert.Equal((1f, 0f, 0.2f, 0f), (Score.Team1Score, Score.Team2Score, Bar("Team1Bar"), Bar("Team2Bar")));
        Play("Keypad4", "Keypad1", "wait 300");
        Assert.Empty(Shapes("P2Cube"));
        // A point for team 2 also clears team 1's score and bar.
        Assert.Equal((0f, 1f, 0f, 0.2f), (Score.Team1Score, Score.Team2Score, Bar("Team1Bar"), Bar("Team2Bar")));
    }

    [Fact]
    public void FivePointsWinAndTheWinSoundPlaysOnce()
    {
        InGame();
        // Four presses leave no winner; two more bring Team1Score to 5 and show P1Win.
        Play("wait 1", "mouse 0", "mouse 0", "mouse 0", "mouse 0");
        Assert.Null(Find("Winner/P1Win"));
        Play("mouse 0", "mouse 0");
        Assert.NotNull(Find("Winner/P1Win"));
        Assert.Equal(5, Score.Team1Score);
        Assert.Equal(1, Printed("sound win"));
        // Five presses for team 2 move the win to P2, but the win sound is still printed only
        // once.
        Play("mouse 1", "mouse 1", "mouse 1", "mouse 1", "mouse 1");
        Assert.Null(Find("Winner/P1Win"));
        Assert.NotNull(Find("Winner/P2Win"));
        Assert.Equal(1, Printed("sound win"));
    }

    [Fact]
    public void MouseButtonsScoreForEachTeam()
    {
        InGame();
        Play("mouse 0");
        Assert.Equal((1f, 0f), (Score.Team1Score, Score.Team2Score));
        Play("mouse 1");
        Assert.Equal((0f, 1f), (Score.Team1Score, Score.Team2Score));
    }

    [Fact]
    public void ResetReloadsTheScene()
    {
        InGame();
        Play("mouse 0", "click Play", "Q", "A", "wait 600", "click Reset");
        // A second load message shows the scene was reloaded, which clears the score, the menu's
        // move and the shapes.
        Assert.Equal(2, Printed("scene GameJam2017 loaded"));
        Assert.Equal(0, Score.Team1Score);
        Assert.Equal("(0.00, 10.00, 0.00)", Find("Menu").transform.position.ToString());
        Assert.Empty(Shapes("P1Cube"));
    }

    [Fact]
    public void ExitQuits()
    {
        InGame();
        // Exit both sets the quit flag and prints quit.
        Play("click Exit");
        Assert.True(Application.quit);
        Assert.Equal(1, Printed("quit"));
    }
}
