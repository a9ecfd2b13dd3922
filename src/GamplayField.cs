using UnityEngine;

/// <summary>
/// The board during a fight: a copy of FieldData's board that the pieces change as they move and
/// fall, and the lists of each side's fighting pieces.
/// </summary>
public class GamplayField : MonoBehaviour
{
    public FieldData FieldDat;
    public ChessRounds Rounds;
    public ChessGameplay Gameplay;
    public ChessEnemyAI EnemyAI;
    public ResultsVidget Results;
    public GameObject HeroProjectile;
    public Transform Hero;

    public bool[,] RoundFriends = new bool[6, 6];
    public bool[,] RoundEnemy = new bool[6, 6];
    public int[,] RoundChess = new int[6, 6];
    public GameObject[,] ArrayOfFigures = new GameObject[6, 6];

    public ChessLogic[] Friends = new ChessLogic[10];
    public ChessLogic[] Enemies = new ChessLogic[10];

    /// <summary>
    /// Copies the board into the round arrays and sets the board's own pieces fighting from their
    /// cells.
    /// </summary>
    public void PreRoundCopy()
    {
        int f = 0;
        int e = 0;
        for (int i = 0; i < 10; i++)
        {
            Friends[i] = null;
            Enemies[i] = null;
        }

        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                RoundFriends[i, j] = FieldDat.Friends[i, j];
                RoundEnemy[i, j] = FieldDat.Enemies[i, j];
                RoundChess[i, j] = FieldDat.ArrayOfChess[i, j];
                ArrayOfFigures[i, j] = FieldDat.Chess[i, j];

                if (FieldDat.Chess[i, j] != null)
                {
                    ChessLogic Logic = FieldDat.Chess[i, j].GetComponent<ChessLogic>();
                    Logic.Coordinates = new Vector2(i, j);
                    Logic.OnRoundStart();
                    Logic.FightPhaze = true;
                    if (Logic.Enemy)
                    {
                        Enemies[e] = Logic;
                        e++;
                    }
                    else
                    {
                        Friends[f] = Logic;
                        f++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ends the fight once, when a side has no piece left. The loser loses 1 Hp for each piece left
    /// on the winning side; a win pays 1 gold. The results popup shows it and the next round
    /// follows.
    /// </summary>
    public void CheckIfFightOver()
    {
        if (!Rounds.FightProcessing)
        {
            return;
        }

        int FriendsLeft = 0;
        int EnemiesLeft = 0;
        for (int i = 0; i < 10; i++)
        {
            if (Friends[i] != null)
            {
                FriendsLeft++;
            }
            if (Enemies[i] != null)
            {
                EnemiesLeft++;
            }
        }

        if (FriendsLeft > 0 && EnemiesLeft > 0)
        {
            return;
        }

        Rounds.FightProcessing = false;
        for (int i = 0; i < 10; i++)
        {
            if (Friends[i] != null)
            {
                Friends[i].FightPhaze = false;
            }
            if (Enemies[i] != null)
            {
                Enemies[i].FightPhaze = false;
            }
        }

        bool Win = FriendsLeft > 0;
        int HpLoss;
        if (Win)
        {
            HpLoss = FriendsLeft;
            EnemyAI.Hp -= HpLoss;
            Gameplay.Gold += 1;
        }
        else
        {
            HpLoss = EnemiesLeft;
            Gameplay.Hp -= HpLoss;
            // Each enemy piece left strikes the player's hero.
            for (int i = 0; i < 10; i++)
            {
                if (Enemies[i] != null)
                {
                    GameObject Proj = Instantiate(HeroProjectile);
                    Proj.transform.position = Enemies[i].transform.position;
                    Proj.GetComponent<ProjectileToHero>().FlyAndDamage(Hero);
                }
            }
        }

        // Interest as FinallyNewRound will pay it.
        Results.Show(Win, Mathf.Min(Mathf.FloorToInt(Gameplay.Gold / 10), 5), HpLoss);
        Rounds.NewRound();
    }
}
