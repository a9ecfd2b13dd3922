/*
 * Starts the game on release: hides the welcome popup by moving it off-screen, shows the GUI and
 * begins a round through the ChessRounds beside ChessGUI.
 */
using UnityEngine;

public class StartGameBtn : MonoBehaviour
{
    float StartScale;
    public RectTransform WelcomePop;
    public ChessGUI GUI;
    void Start()
    {
        StartScale = transform.localScale.x;
    }

    public void DownState()
    {
        // Pressing shrinks the button to 85%.
        GetComponent<RectTransform>().localScale = new Vector3(StartScale*0.85f, StartScale * 0.85f, 1);
    }

    public void UpState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(StartScale * 1f, StartScale * 1f, 1);

        WelcomePop.anchoredPosition = new Vector2(0, 9999);
        GUI.ShowAll();

        GUI.GetComponent<ChessRounds>().NewRound();
    }
}
