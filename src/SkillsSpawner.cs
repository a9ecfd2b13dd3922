using UnityEngine;

public class SkillsSpawner : MonoBehaviour
{
    public GamplayField Gameplay;
    public GameObject[] SkillsArray;
    void Start()
    {
        
    }

    public void Spawn(ChessLogic Source)
    {
    }
}
