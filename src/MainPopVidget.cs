using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The shop popup: a card for each slot with the offered hero's picture, name and cost, and the
/// player's gold, Hp and experience.
/// </summary>
public class MainPopVidget : MonoBehaviour
{
    public ChessGameplay Gameplay;
    public ChessData Data;

    public GameObject[] Cards;
    public Image[] Pics;
    public TextMeshProUGUI[] T_Names;
    public TextMeshProUGUI[] T_Costs;

    public TextMeshProUGUI T_Gold;
    public TextMeshProUGUI T_Hp;
    public TextMeshProUGUI T_Exp;

    /// <summary>
    /// A disabled slot's card is hidden, so its offer can't be bought twice.
    /// </summary>
    public void FormVidget()
    {
        for (int i = 0; i < Cards.Length; i++)
        {
            Cards[i].SetActive(Gameplay.EnabledSlots[i]);
            Pics[i].sprite = Data.Sprite[Gameplay.ChessPack[i]];
            T_Names[i].text = Data.Name[Gameplay.ChessPack[i]];
            T_Costs[i].text = Data.Cost[Gameplay.ChessPack[i]] + "$";
        }

        T_Gold.text = Gameplay.Gold + "$";
        T_Hp.text = Gameplay.Hp.ToString();
        T_Exp.text = "Exp " + Gameplay.Exp;
    }
}
