using UnityEngine;

/// <summary>
/// The opponent: its Hp, and a new random line-up on rows 3 to 5 for every round.
/// </summary>
public class ChessEnemyAI : MonoBehaviour
{
    public int Hp;
    public FieldData FieldDat;

    /// <summary>
    /// Removes what is left of the last line-up, then places min(round, 10) random heroes: tier 1
    /// up to round 10, tier 2 up to round 20, tier 3 after.
    /// </summary>
    public void PreRound(int _Round)
    {
        for (int i = 3; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if (FieldDat.Enemies[i, j])
                {
                    FieldDat.RemoveChess(i, j);
                }
            }
        }

        int Tier = 3;
        if (_Round <= 10)
        {
            Tier = 1;
        }
        else if (_Round <= 20)
        {
            Tier = 2;
        }

        int Heroes = FieldDat.GetComponent<ChessData>().Name.Length;
        for (int k = 0; k < Mathf.Min(_Round, 10); k++)
        {
            int Row = Random.Range(3, 6);
            int Col = Random.Range(0, 6);
            while (FieldDat.Enemies[Row, Col])
            {
                Row = Random.Range(3, 6);
                Col = Random.Range(0, 6);
            }
            FieldDat.PlaceChess(Random.Range(0, Heroes), Tier, Row, Col, true);
        }
    }
}
