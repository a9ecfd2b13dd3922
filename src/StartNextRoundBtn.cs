/*
 * On release, restores the pressed 85% scale, moves the results popup off-screen and shows the GUI
 * controls again.
 */
using UnityEngine;

public class StartNextRoundBtn : MonoBehaviour
{
    float StartScale;
    public RectTransform ResultsPop;
    public ChessGUI GUI;
    void Start()
    {
        StartScale = transform.localScale.x;
    }

    public void DownState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(StartScale * 0.85f, StartScale * 0.85f, 1);
    }

    public void UpState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(StartScale * 1f, StartScale * 1f, 1);

        ResultsPop.anchoredPosition = new Vector2(0, 9999);
        GUI.ShowAll();
    }
}
