/*
 * xUnit tests that play the game through Host, sending commands and drags and then reading the
 * grid, the wheel, texts, saved values and console output. Each test starts from an empty
 * PlayerPrefs at the start screen. Most tests begin with PlayOnClick, which opens the level at the
 * saved index. Sounds, ads and the store link are checked by capturing what the stubs print.
 * Private state is read by reflection where no public member shows it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the engine stand-in is static state, so the tests run one after another.
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test. It clears the
    /// saved values, resets the next ad result, reloads StartScene, and runs one frame so that
    /// Start has run.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Advertisement.nextResult = ShowResult.Finished;
        Host.RegisterScenes();
        SceneManager.LoadScene("StartScene");
        Engine.RunFrames(1);
    }

    /// <summary>
    /// Sorts the letter names, so the result does not depend on where the wheel places each letter.
    /// </summary>
    static string Letters(GameObject[] letters)
    {
        return string.Concat(letters.Select(l => l.name).OrderBy(c => c));
    }

    [Fact]
    public void PlayOpensTheFirstLevelWithTheGuideAndItsWordsShortestFirst()
    {
        Host.Command("PlayOnClick");
        GameController gc = GameController.Inst;
        Assert.Equal("Level 1", gc.txtComplete.text);
        Assert.Equal("5", gc.txtNumHint.text);
        Assert.True(gc.canvasGuide.activeSelf);
        Assert.False(gc.myCanvas.activeSelf);
        // Level 1's four words, shortest first, give rows of 3, 3, 3 and 4 cells, all still empty.
        Assert.Equal(new[] { 3, 3, 3, 4 }, Host.GridRows().Select(row => row.Length));
        Assert.All(Host.GridRows(), row => Assert.All(row, cell => Assert.Equal("", cell)));
        Assert.Equal("arst", Letters(Host.WheelLetters()));
    }

    /// <summary>
    /// Console.Out is restored in finally, so a failing action does not leave later output
    /// captured.
    /// </summary>
    static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>Presses on a wheel letter right away, holds it past the 0.3 s check and releases; returns the fill text before the release.</summary>
    static string HoldOnLetter(string letter)
    {
        GameObject held = Host.WheelLetters().First(l => l.name == letter);
        Engine.SetMouse(Camera.main.WorldToScreenPoint(held.transform.position), true);
        // 30 frames at 1/60 s each come to 0.5 s, past the 0.3 s check, with the button still
        // held.
        Engine.RunFrames(30);
        // Null text is read as "", so tests can compare against the empty string.
        string fill = GameController.Inst.textFill.text ?? "";
        Engine.SetMouse(Input.mousePosition, false);
        Engine.RunFrames(1);
        return fill;
    }

    static void FinishLevel1()
    {
        Host.Command("PlayOnClick");
        // Tracing all four words of level 1 finishes the level.
        foreach (string word in new[] { "art", "rat", "tar", "star" })
        {
            Host.Command("drag " + word);
        }
    }

    [Fact]
    public void GuideOnClickShowsTheGame()
    {
        Host.Command("PlayOnClick");
        Host.Command("GuideOnClick");
        Assert.False(GameController.Inst.canvasGuide.activeSelf);
        Assert.True(GameController.Inst.myCanvas.activeSelf);
    }

    [Fact]
    public void TracingAWordFillsItsRowAndAWrongOrRepeatedWordChangesNothing()
    {
        Host.Command("PlayOnClick");
        Host.Command("drag rat");
        string[][] grid = Host.GridRows();
        Assert.Equal(new[] { "r", "a", "t" }, grid[1]);
        Assert.All(grid[0], cell => Assert.Equal("", cell));
        // "tsar" is not a level word and "rat" has already been found, so neither plays the found
        // sound. The next line checks that neither changed the grid.
        Assert.DoesNotContain("Sound: found", Output(() => Host.Command("drag tsar")));
        Assert.DoesNotContain("Sound: found", Output(() => Host.Command("drag rat")));
        Assert.Equal(grid, Host.GridRows());
        Host.Drag("art");
        // With every word but "star" found, holding on "s" must leave the fill text empty.
        Assert.Equal("", HoldOnLetter("s"));
    }

    [Fact]
    public void TheLastWordShowsSuccessSavesTheNextLevelAndShowsAnAd()
    {
        string output = Output(FinishLevel1);
        GameController gc = GameController.Inst;
        // The cheer is picked from a private array, so the test reads that field by reflection and
        // only checks membership.
        string[] cheers = (string[])typeof(GameController).GetField("cheerStrs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gc);
        Assert.True(gc.canvasGS.activeSelf);
        Assert.Contains(gc.textCheer.text, cheers);
        Assert.Equal("Level 1", gc.textLevelGS.text);
        // Saved levels are zero-based: after "Level 1" the saved index is 1, which is shown as
        // Level 2.
        Assert.Equal(1, Common.GetIntVal(Common.CURR_LEVEL));
        Assert.Contains("Ad shown: video", output);
    }

    [Fact]
    public void HintShowsTheNextLetterOfTheShortestUnfoundWordWhileHintsLast()
    {
        Host.Command("PlayOnClick");
        Host.Command("HintOnClick");
        Assert.Equal("4", GameController.Inst.txtNumHint.text);
        // The first hint takes 5 down to 4 and reveals the first letter of the shortest word, in
        // the top row.
        Assert.Equal(new[] { "a", "", "" }, Host.GridRows()[0]);
        Host.Command("HintOnClick");
        // A direct call with no frames in between still counts. Three hints in all now fill the
        // top row and leave 2.
        GameController.Inst.HintOnClick();
        Assert.Equal("", HoldOnLetter("s"));
        Host.Command("HintOnClick");
        // The fourth hint moves on to the second row, leaving 1 saved hint. The fifth uses the
        // last one, and the sixth, with 0 left, must change nothing.
        Assert.Equal(new[] { "r", "", "" }, Host.GridRows()[1]);
        Assert.Equal(1, Common.GetIntVal(Common.CURR_HINTS));
        Host.Command("HintOnClick");
        string[][] grid = Host.GridRows();
        Host.Command("HintOnClick");
        Assert.Equal("0", GameController.Inst.txtNumHint.text);
        Assert.Equal(grid, Host.GridRows());
    }

    [Fact]
    public void AFinishedVideoAddsTheBonusHintsAndASkippedOneNone()
    {
        Host.Command("PlayOnClick");
        Host.Command("MoreHintsOnClick");
        // The starting 5 hints plus BONUS_HINTS (3) give 8.
        int hints = 5 + Common.BONUS_HINTS;
        Assert.Equal(hints.ToString(), GameController.Inst.txtNumHint.text);
        Assert.Equal(hints, Common.GetIntVal(Common.CURR_HINTS));
        // A skipped video reports Skipped to the callback, so the saved 8 must not grow.
        Advertisement.nextResult = ShowResult.Skipped;
        Host.Command("HintPlusOnClick");
        Assert.Equal(hints, Common.GetIntVal(Common.CURR_HINTS));
    }

    [Fact]
    public void SwapLetterKeepsTheWheelPlacesAndTouchWorksAfter()
    {
        Host.Command("PlayOnClick");
        // The screen positions are sorted, so a swap that only trades letters between the same
        // places still passes.
        Func<string[]> places = () => Host.WheelLetters().Select(l => Camera.main.WorldToScreenPoint(l.transform.position))
            .Select(p => Math.Round(p.x) + "," + Math.Round(p.y)).OrderBy(p => p).ToArray();
        string[] before = places();
        Host.Command("SwapLetter");
        Assert.Equal(before, places());
        Host.Command("drag star");
        Assert.Equal(new[] { "s", "t", "a", "r" }, Host.GridRows()[3]);
    }

    [Fact]
    public void NextOnClickLoadsTheSavedLevel()
    {
        FinishLevel1();
        Host.Command("NextOnClick");
        Assert.Equal("Level 2", GameController.Inst.txtComplete.text);
        // Level 2 has three words, traced from the wheel letters a, e and t.
        Assert.Equal(3, Host.GridRows().Length);
        Assert.Equal("aet", Letters(Host.WheelLetters()));
    }

    [Fact]
    public void HomeOnClickLoadsTheStartScene()
    {
        Host.Command("PlayOnClick");
        Host.Command("HomeOnClick");
        // Assert.True with == uses the engine's equality, where a destroyed object equals null;
        // Assert.Null would check only the reference.
        Assert.True(GameController.Inst == null);
        Assert.Single(Object.FindObjectsOfType<StartController>());
    }

    [Fact]
    public void RateOnClickOpensTheStorePage()
    {
        Host.Command("PlayOnClick");
        string output = Output(() => Host.Command("RateOnClick"));
        Assert.Contains("OpenURL: market://details?id=" + Application.identifier, output);
    }

    [Fact]
    public void ASavedLevelPastTheLastStartsAtLevel1()
    {
        // MAX_LEVEL (5) is one past the last zero-based level index (4), so play falls back to
        // index 0.
        Common.SetIntVal(Common.CURR_LEVEL, Common.MAX_LEVEL);
        Host.Command("PlayOnClick");
        Assert.Equal("Level 1", GameController.Inst.txtComplete.text);
        Assert.Equal(0, Common.GetIntVal(Common.CURR_LEVEL));
    }

    [Fact]
    public void ASecondLaunchShowsNoGuideAndKeepsTheSavedHints()
    {
        Common.SetIntVal(Common.GAME_BEGAN, 1);
        Common.SetIntVal(Common.CURR_HINTS, 2);
        Host.Command("PlayOnClick");
        Assert.False(GameController.Inst.canvasGuide.activeSelf);
        Assert.Equal("2", GameController.Inst.txtNumHint.text);
    }

    [Fact]
    public void StrUtilsAppendsAnagramGroupsOfItsWordFile()
    {
        // StrUtils writes levels.txt in the current directory. The test therefore works in a
        // temporary folder and restores the directory in finally.
        string folder = Directory.CreateTempSubdirectory().FullName;
        string start = Directory.GetCurrentDirectory();
        File.WriteAllText(Path.Combine(folder, "words.txt"), "Tea\ncat\neat\nate\n");
        Directory.SetCurrentDirectory(folder);
        try
        {
            Host.RunStrUtils("words.txt");
            // "Tea" comes back lowercased. Anagrams share one line in the order they first appear,
            // and "cat" stands alone.
            Assert.Equal(new[] { "tea,eat,ate", "cat" }, File.ReadAllLines("levels.txt"));
        }
        finally
        {
            Directory.SetCurrentDirectory(start);
            Directory.Delete(folder, true);
        }
    }
}
