using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the engine stand-in is static state, so the tests run one after another.
public class GameTests
{
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Advertisement.nextResult = ShowResult.Finished;
        Host.RegisterScenes();
        SceneManager.LoadScene("StartScene");
        Engine.RunFrames(1);
    }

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
        Assert.Equal(new[] { 3, 3, 3, 4 }, Host.GridRows().Select(row => row.Length));
        Assert.All(Host.GridRows(), row => Assert.All(row, cell => Assert.Equal("", cell)));
        Assert.Equal("arst", Letters(Host.WheelLetters()));
    }

    [Fact]
    public void StrUtilsAppendsAnagramGroupsOfItsWordFile()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        string start = Directory.GetCurrentDirectory();
        File.WriteAllText(Path.Combine(folder, "words.txt"), "Tea\ncat\neat\nate\n");
        Directory.SetCurrentDirectory(folder);
        try
        {
            Host.RunStrUtils("words.txt");
            Assert.Equal(new[] { "tea,eat,ate", "cat" }, File.ReadAllLines("levels.txt"));
        }
        finally
        {
            Directory.SetCurrentDirectory(start);
            Directory.Delete(folder, true);
        }
    }
}
