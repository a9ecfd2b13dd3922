using UnityEngine;

/// <summary>
/// Shows and hides the game screen's panels by moving them on and off screen.
/// </summary>
public class ChessGUI : MonoBehaviour
{
    public bool AllowControls;

    // The shop panel and its buttons.
    public RectTransform[] Controls;
    // Popups that CloseAll closes: the piece card and the players list.
    public RectTransform[] Popups;
    public RectTransform LooserPop;
    public RectTransform WinnerPop;

    /// <summary>
    /// Brings the controls on screen, only while AllowControls is true.
    /// </summary>
    public void ShowAll()
    {
        if (AllowControls)
        {
            for (int i = 0; i < Controls.Length; i++)
            {
                Controls[i].anchoredPosition = new Vector2(0, 0);
            }
        }
    }

    public void HideControls()
    {
        for (int i = 0; i < Controls.Length; i++)
        {
            Controls[i].anchoredPosition = new Vector2(0, 9999);
        }
    }

    public void CloseAll()
    {
        for (int i = 0; i < Popups.Length; i++)
        {
            Popups[i].anchoredPosition = new Vector2(0, 9999);
        }
    }

    public void ShowLooser()
    {
        LooserPop.anchoredPosition = new Vector2(0, 0);
    }

    public void ShowWinner()
    {
        WinnerPop.anchoredPosition = new Vector2(0, 0);
    }
}
