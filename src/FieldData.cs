using UnityEngine;
using DG.Tweening;

/// <summary>
/// The 6×6 board between fights, indexed [row, col]. Rows 0 to 2 are the player's side and rows 3
/// to 5 the enemy's; each side holds at most 10 pieces. Must sit on one object with ChessData,
/// ChessCreator and BonusesController.
/// </summary>
public class FieldData : MonoBehaviour
{
    // The 36 board cells row by row, as set in the inspector; Unity can't serialise 2-D arrays, so
    // Grids and the other boards are made in Start.
    public Transform[] Cells;

    public Transform[,] Grids;
    public bool[,] Friends;
    public bool[,] Enemies;
    // Catalogue index of the piece on each cell, 666 where empty.
    public int[,] ArrayOfChess;
    public GameObject[,] Chess;
    int[,] Tiers;

    void Start()
    {
        Grids = new Transform[6, 6];
        Friends = new bool[6, 6];
        Enemies = new bool[6, 6];
        ArrayOfChess = new int[6, 6];
        Chess = new GameObject[6, 6];
        Tiers = new int[6, 6];

        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                Grids[i, j] = Cells[i * 6 + j];
                ArrayOfChess[i, j] = 666;
            }
        }
    }

    /// <summary>
    /// True while the player's side holds fewer than 10 pieces.
    /// </summary>
    public bool CheckEmptySlots()
    {
        int Count = 0;
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if (Friends[i, j])
                {
                    Count++;
                }
            }
        }
        return Count < 10;
    }

    /// <summary>
    /// Places a bought tier 1 piece on the first free cell of the player's side, then recounts the
    /// bonuses of both sides and upgrades its copies.
    /// </summary>
    public void CreateChessByIndex(int _Index)
    {
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if (!Friends[i, j])
                {
                    PlaceChess(_Index, 1, i, j, false);
                    GetComponent<BonusesController>().CheckStuff();
                    Upgrade(_Index);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Three pieces of one index and tier on the player's side become one of the next tier on the
    /// first one's cell, up to tier 3. A Druid needs two while its DruidBonus1 (tier 1) or
    /// DruidBonus2 (tier 2) holds.
    /// </summary>
    void Upgrade(int _Index)
    {
        for (int Tier = 1; Tier < 3; Tier++)
        {
            Vector2[] Found = new Vector2[3];
            int Count = 0;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    if (Friends[i, j] && ArrayOfChess[i, j] == _Index && Tiers[i, j] == Tier && Count < 3)
                    {
                        Found[Count] = new Vector2(i, j);
                        Count++;
                    }
                }
            }
            if (Count == 0)
            {
                return;
            }

            ChessLogic First = Chess[(int)Found[0].x, (int)Found[0].y].GetComponent<ChessLogic>();
            int Need = 3;
            if (First.Class == "Druid" && (Tier == 1 ? First.DruidBonus1 : First.DruidBonus2))
            {
                Need = 2;
            }
            if (Count < Need)
            {
                return;
            }

            for (int k = 0; k < Need; k++)
            {
                RemoveChess((int)Found[k].x, (int)Found[k].y);
            }
            PlaceChess(_Index, Tier + 1, (int)Found[0].x, (int)Found[0].y, false);
            GetComponent<BonusesController>().CheckStuff();
        }
    }

    /// <summary>
    /// Makes a piece through ChessCreator on cell [_Row, _Col], sets what InitilizeStats and the
    /// fight read, and records it on the board. Used for the player's pieces and by ChessEnemyAI.
    /// </summary>
    public GameObject PlaceChess(int _Index, int _Tier, int _Row, int _Col, bool _Enemy)
    {
        ChessCreator Creator = GetComponent<ChessCreator>();
        string Name = GetComponent<ChessData>().Name[_Index];
        GameObject NewChess;
        if (_Enemy)
        {
            NewChess = Creator.CreateEnemy(Name, _Tier, Grids[_Row, _Col].position);
        }
        else
        {
            NewChess = Creator.CreateChess(Name, _Tier, Grids[_Row, _Col].position);
        }

        ChessLogic Logic = NewChess.GetComponent<ChessLogic>();
        Logic.FieldDat = this;
        Logic.ChessID = _Index;
        Logic.Tier = _Tier;
        Logic.Coordinates = new Vector2(_Row, _Col);
        Logic.Enemy = _Enemy;
        Logic.InitilizeStats();

        Friends[_Row, _Col] = !_Enemy;
        Enemies[_Row, _Col] = _Enemy;
        ArrayOfChess[_Row, _Col] = _Index;
        Chess[_Row, _Col] = NewChess;
        Tiers[_Row, _Col] = _Tier;
        return NewChess;
    }

    /// <summary>
    /// Removes the piece on cell [_Row, _Col] and frees the cell.
    /// </summary>
    public void RemoveChess(int _Row, int _Col)
    {
        if (Chess[_Row, _Col] != null)
        {
            Destroy(Chess[_Row, _Col]);
        }
        Friends[_Row, _Col] = false;
        Enemies[_Row, _Col] = false;
        ArrayOfChess[_Row, _Col] = 666;
        Chess[_Row, _Col] = null;
    }

    /// <summary>
    /// Puts the player's side back as it stood before the fight: survivors are stopped and moved
    /// back to their cells, fallen pieces are made again. Bonuses of both sides are then recounted.
    /// </summary>
    public void PlayerPreRound()
    {
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if (Friends[i, j])
                {
                    if (Chess[i, j] != null)
                    {
                        ChessLogic Logic = Chess[i, j].GetComponent<ChessLogic>();
                        Logic.FightPhaze = false;
                        Logic.Targeted = false;
                        Logic.transform.DOKill();
                        Logic.transform.position = Grids[i, j].position;
                        Logic.Coordinates = new Vector2(i, j);
                    }
                    else
                    {
                        PlaceChess(ArrayOfChess[i, j], Tiers[i, j], i, j, false);
                    }
                }
            }
        }
        GetComponent<BonusesController>().CheckStuff();
    }
}
