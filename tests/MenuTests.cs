/*
 * Checks the menu scene through the shared SceneTest helpers: level buttons unlocking from saved
 * progress, starting a level, scene stepping, the SDK screen and the console example. SdkScreen
 * runs the menu with a temporary working folder that holds a single CSV sheet under books/main.
 * The tests expect a button's state, text and sprite to be set on load, while the SDK text is
 * filled during the first frame.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menu scene's jobs: level select, scene swapping and the SDK screen.
/// </summary>
public class MenuTests : SceneTest
{
    /// <summary>
    /// Looks up the scene object named "level n". The test expects button 2 to show "3", so the
    /// label is the index plus one.
    /// </summary>
    static LevelButton Level(int n)
    {
        return Named("level " + n).GetComponent<LevelButton>();
    }

    [Fact]
    public void LevelButtonsOpenUpToMaxMissionAndLoadTheLevel()
    {
        // maxMission starts below currentMission, and after the menu loads it reads 2. Loading the
        // menu therefore raises maxMission to the current mission.
        PlayerPrefs.SetInt("maxMission", 1);
        PlayerPrefs.SetInt("currentMission", 2);
        SceneManager.LoadScene(0);
        Wait(0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("maxMission"));
        Assert.Equal("3", Level(2).TextLevelNumber.text);
        Assert.True(Level(2).GetComponent<Button>().interactable);
        Assert.Same(Level(2).SpriteButtonOpened, Level(2).GetComponent<Image>().sprite);
        Assert.Equal(string.Empty, Level(3).TextLevelNumber.text);
        Assert.False(Level(3).GetComponent<Button>().interactable);
        Assert.Same(Level(3).SpriteButtonLocked, Level(3).GetComponent<Image>().sprite);

        // The argument, not the button's own index, picks the mission: scene 1 loads with mission
        // 5 set and race[5] active.
        Level(2).LoadGame(5);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(5, GControler.Instance.currentMission);
        Assert.True(GControler.Instance.race[5].activeSelf);
    }

    [Fact]
    public void NextSceneGoesOnAndWrapsToTheMenu()
    {
        SceneManager.LoadScene(0);
        // With the scenes this fixture registers, stepping from scene 1 returns to scene 0.
        Object.FindObjectOfType<SceneSwaper>().NextScene();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Object.FindObjectOfType<SceneSwaper>().NextScene();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Runs the menu in a folder whose books/ holds the given sheets, and returns the SDK screen's text.
    /// </summary>
    static Text SdkScreen(string sheet, string rows)
    {
        // The menu reads books/main relative to the working directory. The finally block restores
        // it and deletes the folder even when an assertion fails. The returned Text was already
        // filled during the wait.
        string home = Directory.GetCurrentDirectory();
        string folder = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(folder, "books", "main"));
        File.WriteAllText(Path.Combine(folder, "books", "main", sheet + ".csv"), rows);
        Directory.SetCurrentDirectory(folder);
        try
        {
            SceneManager.LoadScene(0);
            // The loading panel shows right after the load, before any frame has run.
            Assert.True(Named("sdk loading panel").activeSelf);
            Wait(0.1f);
            return Named("sdk text").GetComponent<Text>();
        }
        finally
        {
            Directory.SetCurrentDirectory(home);
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void SdkScreenShowsTheAdsStateAndTheBooksCharacters()
    {
        // The header names the columns. Rows come out as index, name, age in parentheses and
        // health in red, with 95.5 kept as written.
        Text text = SdkScreen("characters", "name,age,health\nAnna,34,95.5\nBoris,51,70\n");
        Assert.Equal("Загрузка данных..\nНе загружены данные по Crosspromo и Youtube\n"
            + "<color=red>Облако недоступно</color>\nЗагружены данные из <b>файла</b>\n"
            + "0 - Anna (34) <color=red>95.5</color>\n1 - Boris (51) <color=red>70</color>\n", text.text);
        Assert.False(Named("sdk loading panel").activeSelf);

        // Reward replaces the whole text. After Restart the old Text compares equal to null
        // through the engine's == rather than being a plain null reference, and the loading panel
        // is back.
        Object.FindObjectOfType<TestAds>().Reward();
        Assert.Equal("Reward\n", text.text);
        Object.FindObjectOfType<TestAds>().Restart();
        Assert.True(text == null);
        Assert.True(Named("sdk loading panel").activeSelf);
        // With the screen hidden, a frame leaves the new text unset and the panel still showing.
        Named("sdk screen").SetActive(false);
        Wait(0.1f);
        Assert.Null(Named("sdk text").GetComponent<Text>().text);
        Assert.True(Named("sdk loading panel").activeSelf);
    }

    [Fact]
    public void SdkScreenSaysThereIsNoDataForABookWithoutCharacters()
    {
        // A sheet with only a name column gives the no-data line in place of a character list.
        Text text = SdkScreen("vehicles", "name\ntruck\n");
        Assert.EndsWith("<color=red>Облако недоступно</color>\nДанных в файле нет\n", text.text);
    }

    [Fact]
    public void TheExampleTakesCommandsAndReportsUnknownOnes()
    {
        // Captures console output. The writer set afterwards puts output back on standard out with
        // AutoFlush on. Lines are trimmed so a trailing '\r' doesn't break the matches.
        var output = new StringWriter();
        System.Console.SetOut(output);
        foreach (string line in new[] { "load 1", "set GControler.money 50 # inspector", "get GControler.money", "is win", "fly", "get Nobody.x" })
        {
            Program.Run(line);
        }
        System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
        string[] lines = output.ToString().Split('\n').Select(l => l.Trim()).ToArray();
        Assert.Contains("GControler.money = 50", lines);
        Assert.Contains("win: active", lines);
        Assert.Contains("unknown command fly", lines);
        Assert.Contains("get: unknown type Nobody", lines);
    }
}
