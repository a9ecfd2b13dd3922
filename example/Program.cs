// The start: opens the menu and runs the game under typed commands (see README.md).
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Host.Open();
        Console.WriteLine("commands: press <button>, key space, click <row> <col>, wait <seconds>, show, quit");
        Console.Write(Host.Show());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splitting with RemoveEmptyEntries means repeated spaces still give the expected word
            // count, and a blank line gives no words and is skipped.
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0)
                continue;
            // ok stays true for show, key and wait, which cannot fail here. Only press and click
            // report their own result, and any unrecognised or malformed command sets it false.
            bool ok = true;
            // quit returns from Main at once, without printing ok.
            if (w[0] == "quit")
                return;
            else if (w[0] == "show")
                Console.Write(Host.Show());
            else if (w[0] == "press" && w.Length == 2)
                ok = Host.Press(w[1]);
            else if (w[0] == "key" && w.Length == 2 && w[1] == "space")
                Host.Key(KeyCode.Space);
            else if (w[0] == "click" && w.Length == 3 && int.TryParse(w[1], out int row) && int.TryParse(w[2], out int col))
                ok = Host.Click(row, col);
            else if (w[0] == "wait" && w.Length == 2 && float.TryParse(w[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds))
                Host.Wait(seconds);
            else
                ok = false;
            Console.WriteLine(ok ? "ok" : "nothing happens");
        }
    }
}
