/*
 * Builds friendly and enemy pieces, each with its own floating health bar. A caller passes a name,
 * a tier from 1 to 3 and a world position, and the tier chooses which prefab is cloned. The piece
 * and its bar are linked in both directions, and each is parented under its own shared wrapper.
 * The piece is then pointed at the ChessData component on this same object before FormChess fills
 * in its sprite and sell price. Enemy creation follows the same path with the enemy prefabs and
 * bar, and then flags the piece as an enemy.
 */
using UnityEngine;

public class ChessCreator : MonoBehaviour
{
    /// <summary>
    /// Prefabs cloned for friendly pieces of tiers 1, 2 and 3. Each must carry ChessBase and
    /// ChessLogic components, since CreateChess fetches both from the clone.
    /// </summary>
    public GameObject Tier1;
    public GameObject Tier2;
    public GameObject Tier3;
    /// <summary>
    /// Enemy counterparts of the tier prefabs above, cloned by CreateEnemy.
    /// </summary>
    public GameObject EnemyTier1;
    public GameObject EnemyTier2;
    public GameObject EnemyTier3;
    /// <summary>
    /// Health bar prefabs for each side. Each needs OpeningCrate and RectTransform components.
    /// </summary>
    public GameObject FriendlyHp;
    public GameObject EnemyHp;
    /// <summary>
    /// Parents for new pieces and new health bars respectively.
    /// </summary>
    public Transform ChessWrapper;
    public Transform HpWrapper;
    /// <summary>
    /// Canvas rect handed to every health bar's OpeningCrate.
    /// </summary>
    public RectTransform Canv;
    /// <summary>
    /// GameField and Projectile are passed unchanged to the ChessLogic of every created piece.
    /// </summary>
    public GamplayField GameField;
    public GameObject Projectile;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// When _Tier is not 1, 2 or 3, no branch runs, nothing is instantiated and null is returned.
    /// The three branches differ only in which friendly prefab is cloned.
    /// </summary>
    public GameObject CreateChess(string _Name, int _Tier, Vector3 _Location){
        GameObject NewHero = null;
        GameObject TempHp = null;
        if(_Tier == 1){
            NewHero = Instantiate(Tier1);
            TempHp = Instantiate(FriendlyHp);
            // The bar follows the piece through Target, and the piece reaches its bar through
            // MyHp, so each can find the other.
            TempHp.GetComponent<OpeningCrate>().Target = NewHero.transform;
            NewHero.GetComponent<ChessLogic>().MyHp = TempHp.GetComponent<OpeningCrate>();
            // Assigning the parent property keeps the bar's world transform. Scale and rotation
            // are therefore set afterwards to fixed local values: 100 by 13 by 1 with no rotation.
            TempHp.transform.parent = HpWrapper;
            TempHp.GetComponent<RectTransform>().localScale = new Vector3(100,13,1);
            TempHp.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0,0,0));
            TempHp.GetComponent<OpeningCrate>().canvas = Canv;
            NewHero.transform.position = _Location;
            NewHero.GetComponent<ChessBase>().Name = _Name;
            // Data must be set before FormChess runs, because FormChess reads its name, sprite and
            // cost arrays. The GetComponent call means ChessData has to sit on the same GameObject
            // as this creator.
            NewHero.GetComponent<ChessBase>().Data = GetComponent<ChessData>();
            NewHero.transform.parent = ChessWrapper;
            // Tier is set before FormChess because SellCost is Cost times Tier: a tier 3 piece
            // with Cost 2 sells for 6.
            NewHero.GetComponent<ChessBase>().Tier = _Tier;
            NewHero.GetComponent<ChessLogic>().GameField = GameField;
            NewHero.GetComponent<ChessLogic>().Projectile = Projectile;
            // FormChess runs last, once Name, Data and Tier are all in place.
            NewHero.GetComponent<ChessBase>().FormChess();
        }else if(_Tier == 2){
            NewHero = Instantiate(Tier2);
            TempHp = Instantiate(FriendlyHp);
            TempHp.GetComponent<OpeningCrate>().Target = NewHero.transform;
            NewHero.GetComponent<ChessLogic>().MyHp = TempHp.GetComponent<OpeningCrate>();
            TempHp.transform.parent = HpWrapper;
            TempHp.GetComponent<RectTransform>().localScale = new Vector3(100,13,1);
            TempHp.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0,0,0));
            TempHp.GetComponent<OpeningCrate>().canvas = Canv;
            NewHero.transform.position = _Location;
            NewHero.GetComponent<ChessBase>().Name = _Name;
            NewHero.GetComponent<ChessBase>().Data = GetComponent<ChessData>();
            NewHero.transform.parent = ChessWrapper;
            NewHero.GetComponent<ChessBase>().Tier = _Tier;
            NewHero.GetComponent<ChessLogic>().GameField = GameField;
            NewHero.GetComponent<ChessLogic>().Projectile = Projectile;
            NewHero.GetComponent<ChessBase>().FormChess();
        }else if(_Tier == 3){
            NewHero = Instantiate(Tier3);
            TempHp = Instantiate(FriendlyHp);
            TempHp.GetComponent<OpeningCrate>().Target = NewHero.transform;
            NewHero.GetComponent<ChessLogic>().MyHp = TempHp.GetComponent<OpeningCrate>();
            TempHp.transform.parent = HpWrapper;
            TempHp.GetComponent<RectTransform>().localScale = new Vector3(100,13,1);
            TempHp.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0,0,0));
            TempHp.GetComponent<OpeningCrate>().canvas = Canv;
            NewHero.transform.position = _Location;
            NewHero.GetComponent<ChessBase>().Name = _Name;
            NewHero.GetComponent<ChessBase>().Data = GetComponent<ChessData>();
            NewHero.transform.parent = ChessWrapper;
            NewHero.GetComponent<ChessBase>().Tier = _Tier;
            NewHero.GetComponent<ChessLogic>().GameField = GameField;
            NewHero.GetComponent<ChessLogic>().Projectile = Projectile;
            NewHero.GetComponent<ChessBase>().FormChess();
        }
        return NewHero;
    }

    /// <summary>
    /// Same construction as CreateChess, but with the enemy prefabs and the enemy health bar. It
    /// also returns null for a tier outside 1 to 3.
    /// </summary>
    public GameObject CreateEnemy(string _Name, int _Tier, Vector3 _Location){
        GameObject NewEnemy = null;
        GameObject TempHp = null;
        if(_Tier == 1){
            NewEnemy = Instantiate(EnemyTier1);
            TempHp = Instantiate(EnemyHp);
            TempHp.GetComponent<OpeningCrate>().Target = NewEnemy.transform;
            NewEnemy.GetComponent<ChessLogic>().MyHp = TempHp.GetComponent<OpeningCrate>();
            TempHp.transform.parent = HpWrapper;
            TempHp.GetComponent<RectTransform>().localScale = new Vector3(100,13,1);
            TempHp.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0,0,0));
            TempHp.GetComponent<OpeningCrate>().canvas = Canv;
            NewEnemy.transform.position = _Location;
            NewEnemy.GetComponent<ChessBase>().Name = _Name;
            NewEnemy.GetComponent<ChessBase>().Data = GetComponent<ChessData>();
            NewEnemy.transform.parent = ChessWrapper;
            NewEnemy.GetComponent<ChessBase>().Tier = _Tier;
            NewEnemy.GetComponent<ChessLogic>().GameField = GameField;
            NewEnemy.GetComponent<ChessLogic>().Projectile = Projectile;
            NewEnemy.GetComponent<ChessBase>().FormChess();
            // Enemy is set after FormChess, which does not read it, so the order here does not
            // change the sprite or sell price.
            NewEnemy.GetComponent<ChessBase>().Enemy = true;
        }else if(_Tier == 2){
            NewEnemy = Instantiate(EnemyTier2);
            TempHp = Instantiate(EnemyHp);
            TempHp.GetComponent<OpeningCrate>().Target = NewEnemy.transform;
            NewEnemy.GetComponent<ChessLogic>().MyHp = TempHp.GetComponent<OpeningCrate>();
            NewEnemy.transform.position = _Location;
            TempHp.transform.parent = HpWrapper;
            TempHp.GetComponent<RectTransform>().localScale = new Vector3(100,13,1);
            TempHp.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0,0,0));
            TempHp.GetComponent<OpeningCrate>().canvas = Canv;
            NewEnemy.GetComponent<ChessBase>().Name = _Name;
            NewEnemy.GetComponent<ChessBase>().Data = GetComponent<ChessData>();
            NewEnemy.transform.parent = ChessWrapper;
            NewEnemy.GetComponent<ChessBase>().Tier = _Tier;
            NewEnemy.GetComponent<ChessLogic>().GameField = GameField;
            NewEnemy.GetComponent<ChessLogic>().Projectile = Projectile;
            NewEnemy.GetComponent<ChessBase>().FormChess();
            NewEnemy.GetComponent<ChessBase>().Enemy = true;
        }else if(_Tier == 3){
            NewEnemy = Instantiate(EnemyTier3);
            TempHp = Instantiate(EnemyHp);
            TempHp.GetComponent<OpeningCrate>().Target = NewEnemy.transform;
            NewEnemy.GetComponent<ChessLogic>().MyHp = TempHp.GetComponent<OpeningCrate>();
            TempHp.transform.parent = HpWrapper;
            TempHp.GetComponent<RectTransform>().localScale = new Vector3(100,13,1);
            TempHp.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0,0,0));
            TempHp.GetComponent<OpeningCrate>().canvas = Canv;
            NewEnemy.transform.position = _Location;
            NewEnemy.GetComponent<ChessBase>().Name = _Name;
            NewEnemy.GetComponent<ChessBase>().Data = GetComponent<ChessData>();
            NewEnemy.transform.parent = ChessWrapper;
            NewEnemy.GetComponent<ChessBase>().Tier = _Tier;
            NewEnemy.GetComponent<ChessLogic>().GameField = GameField;
            NewEnemy.GetComponent<ChessLogic>().Projectile = Projectile;
            NewEnemy.GetComponent<ChessBase>().FormChess();
            NewEnemy.GetComponent<ChessBase>().Enemy = true;
        }
        return NewEnemy;
    }
}
