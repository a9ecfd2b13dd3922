/*
 * Holds one piece's identity and links it by name to the shared ChessData tables.
 */
using UnityEngine;

public class ChessBase : MonoBehaviour
{
    public string Name;
    public int Index;
    public ChessData Data;
    public SpriteRenderer HeroSprite;
    public int SellCost;
    public int Tier;
    public bool Enemy;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// Looks up Name in Data.Name to set Index, then uses that index for the sprite and SellCost.
    /// If Name is absent, Index keeps its prior value. For example, Cost 3 at Tier 2 gives SellCost
    /// 6.
    /// </summary>
    public void FormChess(){
        for(int i = 0; i < Data.Name.Length; i++){
            if(Name == Data.Name[i]){
                Index = i;
                break;
            }
        }
        HeroSprite.sprite = Data.Sprite[Index];
        SellCost = Data.Cost[Index]*Tier;
    }
}
