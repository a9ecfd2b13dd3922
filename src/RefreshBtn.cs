/*
 * Re-rolls the shop pack for 2 gold when the button is released, with a pressed scale of 85%.
 */
using UnityEngine;

public class RefreshBtn : MonoBehaviour
{
    float StartScale;
    public ChessGameplay Gameplay;
    public MainPopVidget MainPop;
    void Start()
    {
        StartScale = transform.localScale.y;
    }

    public void DownState()
    {
        // The negative x keeps the button mirrored horizontally in both states.
        GetComponent<RectTransform>().localScale = new Vector3(-StartScale * 0.85f, StartScale * 0.85f, 1);
    }

    public void UpState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(-StartScale * 1f, StartScale * 1f, 1);

        if(Gameplay.Gold >= 2)
        {
            Gameplay.Gold -= 2;
            Gameplay.FormPack();
            MainPop.FormVidget();
        }
    }
}
