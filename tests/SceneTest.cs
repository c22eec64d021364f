using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test plays the player's scene, with its save and preferences in a fresh folder.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly ScenePlayer player = new ScenePlayer();
    private readonly string dataPath = Path.Combine(Path.GetTempPath(), "lifesim-test-" + Guid.NewGuid().ToString("N"));

    protected SceneTest()
    {
        Environment.SetEnvironmentVariable("LIFESIM_DATA", dataPath);
        player.Start();
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("LIFESIM_DATA", null);
        if (Directory.Exists(dataPath))
        {
            Directory.Delete(dataPath, true);
        }
    }

    /// <summary>Runs player commands; an error fails the test.</summary>
    protected string Do(params string[] commands)
    {
        string output = string.Empty;
        foreach (string command in commands)
        {
            output = player.Execute(command);
            Assert.False(output.StartsWith("error"), command + " -> " + output);
        }
        return output;
    }

    protected string Screen => ScenePlayer.Screen();

    protected static PeopleInfo Self => Game.GameDataManager.GetSelfInfo();

    protected static GameDataManager Data => Game.GameDataManager;

    protected static bool IsPopBoxShow => Game.Instance.PopBox.gameObject.activeSelf;

    /// <summary>
    /// Next (unless the quarter runs), then frames, pressing the first button of every popup until the quarter
    /// ends; a spouse's affair is forgiven, as a divorce would take the children away.
    /// </summary>
    protected void PlayQuarter()
    {
        if (!Game.TurnBased.IsBegin)
        {
            Do("call Game/funcUI NextClick");
        }
        for (int i = 0; i < 1000 && Game.TurnBased.IsBegin; i++)
        {
            bool affair = ScenePlayer.Find("Game/popBox/titleText").GetComponent<UnityEngine.UI.Text>().text == LgManager.GetLgById(534);
            Do(IsPopBoxShow ? "call Game/popBox BtnClick " + (affair ? 1 : 0) : "run");
        }
        Assert.False(Game.TurnBased.IsBegin);
    }

    /// <summary>Next, then frames, pressing the first button of every other popup, until the quarter's budget shows; returns its text.</summary>
    protected string PlayToBudget()
    {
        Do("call Game/funcUI NextClick");
        for (int i = 0; i < 1000 && !(IsPopBoxShow && Game.Instance.PopBox.GetCurDes().StartsWith(">>>")); i++)
        {
            Do(IsPopBoxShow ? "call Game/popBox BtnClick 0" : "run");
        }
        return Game.Instance.PopBox.GetCurDes();
    }

    /// <summary>The path of the shown cell of a list that holds the given data.</summary>
    protected static string CellOf(string listPath, CellDataInfo data)
    {
        UnityEngine.Transform list = ScenePlayer.Find(listPath).transform;
        for (int i = 0; i < list.childCount; i++)
        {
            UnityEngine.Transform cell = list.GetChild(i);
            if (cell.gameObject.activeSelf && cell.GetComponent<ScroViewCell>().Data == data)
            {
                return listPath + "/" + cell.name;
            }
        }
        throw new Xunit.Sdk.XunitException("no cell for " + data.GetName());
    }

    /// <summary>Makes the player the given age today, keeping the birthday's day of the year.</summary>
    protected static void SetAge(PeopleInfo info, int age)
    {
        info.DateOfBirth -= age * GlobaleData.YearNum;
    }

    /// <summary>From the main menu to the main game screen with a newly born player.</summary>
    protected void NewGame()
    {
        Do("call Game/mainUI NewGameClick", "call Game/newlifeui BeginClick");
    }
}
