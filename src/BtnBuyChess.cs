/*
 * Makes a shop button that buys one piece. Pressing it shrinks its parent to 85% of the scale
 * captured in Start. Releasing it restores that scale and, when the board has a free slot and gold
 * suffices, charges gold, creates the piece listed at BtnIndex in ChessPack, lowers that kind's
 * pool count, disables the slot and rebuilds MainPop.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class BtnBuyChess : MonoBehaviour
{
    float StartScale;
    public ChessGameplay Gameplay;
    public MainPopVidget MainPop;
    public int BtnIndex;

    // Start is called before the first frame update
    void Start()
    {
        StartScale = this.transform.parent.GetComponent<RectTransform>().localScale.x;
    }


    public void DownState()
    {
        this.transform.parent.GetComponent<RectTransform>().localScale = new Vector3(StartScale * 0.85f, StartScale * 0.85f, 1);
    }

    public void UpState()
    {
        this.transform.parent.GetComponent<RectTransform>().localScale = new Vector3(StartScale * 1, StartScale * 1, 1);

        if (Gameplay.Field.CheckEmptySlots() && Gameplay.CheckGold(BtnIndex))
        {
            Gameplay.MinusGold(BtnIndex);
            Gameplay.GetComponent<FieldData>().CreateChessByIndex(Gameplay.ChessPack[BtnIndex]);
            Gameplay.ChessPool[Gameplay.ChessPack[BtnIndex]] -= 1;
            Gameplay.EnabledSlots[BtnIndex] = false;
            MainPop.FormVidget();
        }
    }
}
