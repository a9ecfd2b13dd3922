using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh save file and a seeded Random, and fails on any exception a script logged.</summary>
public abstract class Play : IDisposable
{
    protected Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json"));
        UnityEngine.Random.InitState(7);
        EngineHost.Exceptions.Clear();
        Advertisement.NextResult = ShowResult.Finished;
    }

    public void Dispose() => Assert.Empty(EngineHost.Exceptions);

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>The text of the on-screen text object with this name, or null.</summary>
    protected static string Shown(string name) =>
        UnityEngine.Object.FindObjectsOfType<TextMeshProUGUI>().FirstOrDefault(t => t.gameObject.name == name && Host.OnScreen(t.gameObject))?.text;

    /// <summary>From the menu to the game scene, past the welcome popup, to round 1's shop.</summary>
    protected static void StartGame()
    {
        Host.Open();
        Assert.True(Host.Press("fight"));
        Assert.True(Host.Press("start"));
        Host.Wait(3.5f);
    }

    protected static ChessLogic[] Pieces(bool enemy) =>
        UnityEngine.Object.FindObjectsOfType<ChessLogic>().Where(p => p.Enemy == enemy).ToArray();

    /// <summary>Offers the hero of that catalogue index in slot 1 and buys it with the shop's button.</summary>
    protected static ChessLogic Buy(int index)
    {
        ChessGameplay gameplay = Find<ChessGameplay>();
        gameplay.ChessPack[0] = index;
        gameplay.EnabledSlots[0] = true;
        gameplay.Gold += Find<ChessData>().Cost[index];
        Find<MainPopVidget>().FormVidget();
        Assert.True(Host.Press("buy1"));
        return Pieces(false).Last();
    }

    /// <summary>Presses Fight and waits for the banner to hand over to the fight.</summary>
    protected static void Fight()
    {
        Assert.True(Host.Press("fight"));
        Host.Wait(1.1f);
        Assert.True(Find<ChessRounds>().FightProcessing);
    }
}
