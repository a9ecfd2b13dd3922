using UnityEngine;

/// <summary>
/// The player's gold, Hp and experience, and the shop: five slots offered from the hero pool.
/// Must sit on one object with ChessData and FieldData.
/// </summary>
public class ChessGameplay : MonoBehaviour
{
    public int Gold;
    public int Hp;
    public int Exp;
    public FieldData Field;

    // Slot to catalogue index.
    public int[] ChessPack = new int[5];
    // Copies left of each catalogue index.
    public int[] ChessPool;
    public bool[] EnabledSlots = new bool[5];

    public void AddExp(int _Exp)
    {
        Exp += _Exp;
    }

    /// <summary>
    /// A fresh offer in every slot, drawn from the heroes that still have copies in the pool;
    /// every slot is enabled again.
    /// </summary>
    public void FormPack()
    {
        int[] Left = new int[ChessPool.Length];
        int Count = 0;
        for (int i = 0; i < ChessPool.Length; i++)
        {
            if (ChessPool[i] > 0)
            {
                Left[Count] = i;
                Count++;
            }
        }

        for (int i = 0; i < ChessPack.Length; i++)
        {
            ChessPack[i] = Left[Random.Range(0, Count)];
            EnabledSlots[i] = true;
        }
    }

    public bool CheckGold(int _Slot)
    {
        return Gold >= GetComponent<ChessData>().Cost[ChessPack[_Slot]];
    }

    public void MinusGold(int _Slot)
    {
        Gold -= GetComponent<ChessData>().Cost[ChessPack[_Slot]];
    }
}
