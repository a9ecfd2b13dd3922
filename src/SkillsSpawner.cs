using UnityEngine;

public class SkillsSpawner : MonoBehaviour
{
    public GamplayField Gameplay;
    public GameObject[] SkillsArray;
    void Start()
    {
        
    }

    /// <summary>
    /// Shadow Fiend casts SkillsArray[0] and Razor SkillsArray[1], made at the caster, for 100 damage
    /// a tier. Other heroes and Neutrals have no skill.
    /// </summary>
    public void Spawn(ChessLogic Source)
    {
        string Name = GetComponent<ChessData>().Name[Source.ChessID];
        if (Source.Class == "Neutral")
        {
            return;
        }

        if (Name == "Shadow Fiend")
        {
            GameObject Skill = Instantiate(SkillsArray[0]);
            Skill.transform.position = Source.transform.position;
            Skill.GetComponent<SfSkillLogic>().Cast(Source.Coordinates, Gameplay, !Source.Enemy, 100 * Source.Tier);
        }
        if (Name == "Razor")
        {
            GameObject Skill = Instantiate(SkillsArray[1]);
            Skill.transform.position = Source.transform.position;
            Skill.GetComponent<RazorSkill>().Cast(Source.Coordinates, Gameplay, !Source.Enemy, 100 * Source.Tier);
        }
    }
}
