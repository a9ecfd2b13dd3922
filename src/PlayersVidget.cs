/*
 * Fills a five-row player summary from ChessPlayers: name, HP, level and gold text, plus ten
 * figure slots per player, each with a portrait and a tier badge.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class PlayersVidget : MonoBehaviour
{
    public ChessPlayers Players;

    public ChessData Data;

    /// <summary>
    /// Indexed by the values stored in the Players tier arrays.
    /// </summary>
    public Sprite[] Tiers;

    public TextMeshProUGUI[] T_Name;
    public TextMeshProUGUI[] T_Hp;
    public TextMeshProUGUI[] T_Level;
    public TextMeshProUGUI[] T_Gold;


    /// <summary>
    /// PicN[i] and TierN[i] are slot N of player row i.
    /// </summary>
    public Image[] Pic1;
    public Image[] Pic2;
    public Image[] Pic3;
    public Image[] Pic4;
    public Image[] Pic5;
    public Image[] Pic6;
    public Image[] Pic7;
    public Image[] Pic8;
    public Image[] Pic9;
    public Image[] Pic10;

    public Image[] Tier1;
    public Image[] Tier2;
    public Image[] Tier3;
    public Image[] Tier4;
    public Image[] Tier5;
    public Image[] Tier6;
    public Image[] Tier7;
    public Image[] Tier8;
    public Image[] Tier9;
    public Image[] Tier10;

    void Start()
    {
        
    }

    public void FormVidget()
    {
        // The row count is fixed at 5, so every text and image array and every ChessPlayers array
        // read here must hold at least five entries.
        for (int i = 0; i < 5; i++)
        {
            T_Name[i].text = Players.Names[i];
            T_Hp[i].text = Players.Hp[i].ToString();
            T_Level[i].text = "Level " + Players.Lvl[i].ToString();
            T_Gold[i].text = Players.Gold[i].ToString() + "$";

            // Figure values are indexes into Data.Sprite; for example, Figure1[2] = 4 puts
            // Data.Sprite[4] in the first slot of the third row.
            Pic1[i].sprite = Data.Sprite[Players.Figure1[i]];
            Pic2[i].sprite = Data.Sprite[Players.Figure2[i]];
            Pic3[i].sprite = Data.Sprite[Players.Figure3[i]];
            Pic4[i].sprite = Data.Sprite[Players.Figure4[i]];
            Pic5[i].sprite = Data.Sprite[Players.Figure5[i]];
            Pic6[i].sprite = Data.Sprite[Players.Figure6[i]];
            Pic7[i].sprite = Data.Sprite[Players.Figure7[i]];
            Pic8[i].sprite = Data.Sprite[Players.Figure8[i]];
            Pic9[i].sprite = Data.Sprite[Players.Figure9[i]];
            Pic10[i].sprite = Data.Sprite[Players.Figure10[i]];

            // Tier values index Tiers, so each must be below Tiers.Length.
            Tier1[i].sprite = Tiers[Players.Tier1[i]];
            Tier2[i].sprite = Tiers[Players.Tier2[i]];
            Tier3[i].sprite = Tiers[Players.Tier3[i]];
            Tier4[i].sprite = Tiers[Players.Tier4[i]];
            Tier5[i].sprite = Tiers[Players.Tier5[i]];
            Tier6[i].sprite = Tiers[Players.Tier6[i]];
            Tier7[i].sprite = Tiers[Players.Tier7[i]];
            Tier8[i].sprite = Tiers[Players.Tier8[i]];
            Tier9[i].sprite = Tiers[Players.Tier9[i]];
            Tier10[i].sprite = Tiers[Players.Tier10[i]];

        }
    }
}
