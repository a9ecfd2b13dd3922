/*
 * Shows the end-of-round panel with the outcome, interest, streak bonus and HP loss, and hides it
 * by moving it far above the screen.
 */
using UnityEngine;
using TMPro;

public class ResultsVidget : MonoBehaviour
{
    public TextMeshProUGUI T_WinLoose;
    public TextMeshProUGUI T_Interest;
    public TextMeshProUGUI T_Streak;
    public TextMeshProUGUI T_HpLoss;

    void Start()
    {
        
    }

    public void Show(bool _Win, int _Interest, int _HpLoss)
    {
        if(_Win)
        {
            T_WinLoose.text = "Victory!";
            // A win shows a 1$ streak bonus; a loss shows 0$.
            T_Streak.text = "+ 1$";
        }
        else
        {
            T_WinLoose.text = "Loose!";
            T_Streak.text = "+ 0$";
        }

        T_HpLoss.text = "- " + _HpLoss;

        T_Interest.text = "+ " + _Interest.ToString() + "$";

        GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
    }
    public void Hide()
    {
        GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 9999);
    }
}
