// The host's part that Unity would play: it opens the menu, steps frames, presses buttons and
// keys, clicks board cells and prints what is on screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    public const float FrameTime = 0.02f;
    static readonly Dictionary<string, (GameObject Obj, Action Click)> Buttons = new Dictionary<string, (GameObject, Action)>();

    public static void Open()
    {
        EngineHost.RegisterScene(0, Scenes.Menu);
        EngineHost.RegisterScene(1, Scenes.Board);
        SceneManager.LoadScene(0);
        Wait(0.1f);
    }

    /// <summary>Called by a scene as it is built: the button's object and what a press calls.</summary>
    public static void Button(string name, Component obj, Action click)
    {
        Buttons[name] = (obj.gameObject, click);
    }

    public static void ClearButtons() => Buttons.Clear();

    /// <summary>Only a button that is active and on screen takes a press.</summary>
    public static bool Press(string name)
    {
        if (!Buttons.TryGetValue(name, out var b) || !OnScreen(b.Obj))
            return false;
        b.Click();
        Wait(FrameTime);
        return true;
    }

    public static void Key(KeyCode key)
    {
        EngineHost.PressKey(key);
        Wait(FrameTime);
    }

    public static void Wait(float seconds)
    {
        for (float t = 0; t < seconds - 0.0001f; t += FrameTime)
            EngineHost.Step(FrameTime);
    }

    /// <summary>Opens the card of the piece on a board cell, as a tap on the piece would.</summary>
    public static bool Click(int row, int col)
    {
        ChessRounds rounds = UnityEngine.Object.FindObjectOfType<ChessRounds>();
        if (rounds == null || row < 0 || row > 5 || col < 0 || col > 5)
            return false;
        GameObject piece = rounds.FightProcessing ? rounds.GameField.ArrayOfFigures[row, col] : rounds.FieldDat.Chess[row, col];
        if (piece == null)
            return false;
        ChessPopVidget card = UnityEngine.Object.FindObjectOfType<ChessPopVidget>();
        card.FormVidget(piece.GetComponent<ChessLogic>());
        card.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        Wait(FrameTime);
        return true;
    }

    /// <summary>Panels are hidden by moving them far off screen.</summary>
    public static bool OnScreen(GameObject obj)
    {
        if (!obj.activeInHierarchy)
            return false;
        for (Transform t = obj.transform; t != null; t = t.parent)
            if (t is RectTransform r && (Math.Abs(r.anchoredPosition.x) >= 900 || Math.Abs(r.anchoredPosition.y) >= 900))
                return false;
        return true;
    }

    public static string Show()
    {
        var s = new StringBuilder();
        foreach (ChessLogic p in UnityEngine.Object.FindObjectsOfType<ChessLogic>().OrderBy(p => p.Enemy).ThenBy(p => p.Coordinates.x).ThenBy(p => p.Coordinates.y))
            s.AppendLine($"[{p.Coordinates.x},{p.Coordinates.y}] {p.GetComponent<ChessBase>().Name} {(p.Enemy ? "enemy" : "friend")} tier {p.Tier} Hp {p.Hp}/{p.MaxHp} bar {p.MyHp.Fill.fillAmount:0.00}");
        foreach (TextMeshProUGUI t in UnityEngine.Object.FindObjectsOfType<TextMeshProUGUI>())
            if (t.text != "" && t.color.a > 0 && OnScreen(t.gameObject))
                s.AppendLine($"{t.gameObject.name}: {t.text}");
        foreach (LockChessBtn l in UnityEngine.Object.FindObjectsOfType<LockChessBtn>())
            if (OnScreen(l.gameObject))
                s.AppendLine("lock: " + (l.Locked ? "locked" : "open"));
        foreach (AudioSource a in UnityEngine.Object.FindObjectsOfType<AudioSource>())
            s.AppendLine("music: " + (a.isPlaying ? "playing" : "stopped"));
        return s.ToString();
    }
}
