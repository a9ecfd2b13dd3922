/*
 * Holds parallel per-hero tables indexed by position in Name, and at Start fills in each hero's
 * race and class icons and tooltip texts. FillExtras walks every index and matches Race1 and
 * Class1 against fixed labels. Each match picks an icon from Races_pics or Classses_pics and a
 * description. It then writes a skill description, which is overridden for two named heroes and
 * for the Neutral class. ChessBase reads Name, Sprite and Cost by the same index, so a hero's
 * entries must line up across all arrays.
 */
using UnityEngine;

public class ChessData : MonoBehaviour
{
    /// <summary>
    /// Master list: a hero's position here is its index into every other per-hero array.
    /// </summary>
    public string[] Name;
    public string[] Race1;
    public string[] Class1;
    public bool[] Ranged;
    /// <summary>
    /// Read by ChessBase.FormChess to choose a piece's sprite.
    /// </summary>
    public Sprite[] Sprite;
    public Sprite[] Abilities;
    public int[] Health;
    public int[] Damage;
    /// <summary>
    /// Base cost per hero, which ChessBase multiplies by tier to get the sell price.
    /// </summary>
    public int[] Cost;
    public float[] AttackSpeed;
    public int[] Armor;
    public int[] MagicResist;
    public int[] ManaGain;
    public string[] RaceText;
    public string[] ClassText;
    /// <summary>
    /// Filled by FillExtras. An entry keeps its Inspector value when the hero's label matches none
    /// of the checks.
    /// </summary>
    public Sprite[] ConcreteRace;
    public Sprite[] ConcreteClass;
    /// <summary>
    /// Looked up by fixed slot: Races_pics needs 13 entries (0 to 12) and Classses_pics needs 9 (0
    /// to 8), matching the label checks in FillExtras.
    /// </summary>
    public Sprite[] Races_pics;
    public Sprite[] Classses_pics;
    /// <summary>
    /// Written for every hero by FillExtras, so any Inspector values are replaced.
    /// </summary>
    public string[] SkillText;
    // Start is called before the first frame update
    void Start()
    {
        // Filled at Start, so until then the derived arrays hold whatever the Inspector set.
        FillExtras();
    }

    /// <summary>
    /// Race1, Class1, ConcreteRace, RaceText, ConcreteClass, ClassText and SkillText are all
    /// indexed up to Name.Length - 1. Any of them being shorter than Name throws
    /// IndexOutOfRangeException partway through the loop.
    /// </summary>
    void FillExtras(){
        for(int i = 0; i < Name.Length; i++){
            // Labels are compared exactly and case-sensitively. For example, Race1 "Orc" gets
            // Races_pics[8], while "orc" matches nothing and leaves that index unchanged.
            if(Race1[i] == "Aquant"){
                ConcreteRace[i] = Races_pics[0];
                RaceText[i] = "All friendly heroes get magic resist<br><br>(1) 10% magic resist <br>(2) 30% magic resist";
            }
            if(Race1[i] == "Avian"){
                ConcreteRace[i] = Races_pics[1];
                 RaceText[i] = "Freezes enemies in the beginning of every round<br><br>(1) 1s Ranged enemies<br>(2) 1s all enemies";
            }
            if(Race1[i] == "Cat"){
                ConcreteRace[i] = Races_pics[2];
                RaceText[i] = "All friendly heroes get bonus damage<br><br> (2) 10% bonus damage<br>(3) 20% bonus damage";
            }
            if(Race1[i] == "Dog"){
                ConcreteRace[i] = Races_pics[3];
                RaceText[i] = "*** DISABLED IN THIS PATCH ***<br><br> ";
            }
            if(Race1[i] == "Elf"){
                ConcreteRace[i] = Races_pics[4];
                RaceText[i] = "Elfs have chance to evade attacks<br><br>(2) 20% total evade chance<br>(4) 40% total evade chance<br>(6) 60% total evade chance";
            }
            if(Race1[i] == "Dwarf"){
                ConcreteRace[i] = Races_pics[5];
                 RaceText[i] = "Dwarfes have bonus armor and HP regen<br><br>(3) 3 armor 8 regen<br>(6) 15 armor 20 regen";
            }
            if(Race1[i] == "Human"){
                ConcreteRace[i] = Races_pics[6];
                RaceText[i] = "Lowers enemies damage<br><br>(2) 10% damage loss<br>(4) 30% damage loss";
            }
            if(Race1[i] == "Lizard"){
                ConcreteRace[i] = Races_pics[7];
                RaceText[i] = "Increase attack speed by 30%<br><br>(2) to Lizzards<br>(4) to all friendly heroes";
            }
            if(Race1[i] == "Orc"){
                ConcreteRace[i] = Races_pics[8];
                RaceText[i] = "Adds extra max HP<br><br>(2) +200 max Hp<br>(4) +400 max Hp";
            }
            if(Race1[i] == "Rat"){
                ConcreteRace[i] = Races_pics[9];
                RaceText[i] = "Lowers enemies armor<br><br>(2) -2 armor<br>(3) -5 armor<br>(4) -10 armor";
            }
            if(Race1[i] == "Undead"){
                ConcreteRace[i] = Races_pics[10];
                RaceText[i] = "Damages all enemies in percentage of their Max Hp<br><br>(2) -2% Max HP<br>(3) -3% MaxHp";
            }
            if(Race1[i] == "Ent"){
                ConcreteRace[i] = Races_pics[11];
                RaceText[i] = "DISABLED THIS PATCH<br><br>No bonuses";
            }
            if(Race1[i] == "Neutral"){
                ConcreteRace[i] = Races_pics[12];
                RaceText[i] = "Neutrals have no bonuses";
            }
            // Class checks run independently of the race checks above, so each hero can receive
            // one race entry and one class entry.
            if(Class1[i] == "Assasin"){
                ConcreteClass[i] = Classses_pics[0];
                ClassText[i] = "Gives Assasins Heroes critical strike ability<br><br>(1) 10% chance to 2x crit<br>(2) 15% chance to 3x crit<br>(3) 20% chance to 4x crit";
            }
            if(Class1[i] == "Druid"){
                ConcreteClass[i] = Classses_pics[1];
                ClassText[i] = "Note. You need different druids to make it work.<br><br>(2) Two similar Tier I heroes upgrades to Tier II<br>(4) Two similar Tier II heroes upgrades Tier III";
            }
            if(Class1[i] == "Hunter"){
                ConcreteClass[i] = Classses_pics[2];
                ClassText[i] = "Gives your Hunters bonus damage<br><br>(2) 25 bonus damage<br>(3) 40 total bonus damage";
            }
            if(Class1[i] == "Knight"){
                ConcreteClass[i] = Classses_pics[3];
                ClassText[i] = "Chance to block half of incoming damage<br><br>(2) 30% chance on being hit<br>(4) 51% total chance on being hit<br>(6) 66% total chance on being hit";
            }
            if(Class1[i] == "Mage"){
                ConcreteClass[i] = Classses_pics[4];
                ClassText[i] = "DISABLED IN THIS PATCH";
            }
            if(Class1[i] == "Warrior"){
                ConcreteClass[i] = Classses_pics[5];
                ClassText[i] = "Your warriors gets bonus armor<br><br>(3) + 5 armor<br>(6) +12 armor<br>(9) +20 armor";
            }
            if(Class1[i] == "Witch"){
                ConcreteClass[i] = Classses_pics[6];
                ClassText[i] = "Gives lifesteal for all your heroes<br><br>(3) 10% Lifesteal<br>(6) 20% Lifesteal ";
            }
            if(Class1[i] == "Worker"){
                ConcreteClass[i] = Classses_pics[7];
                ClassText[i] = "Increases Hp regeneration for all your workers<br><br>(2) +5 Hp regen<br>(4) +15 Hp regen";
            }
            if(Class1[i] == "Neutral"){
                ConcreteClass[i] = Classses_pics[8];
                ClassText[i] = "Neutrals have no bonuses";
            }
            // The default is written first and later checks overwrite it, so order decides the
            // result. A Neutral-class hero named Razor would end with the Neutral text.
            SkillText[i] = "Skills soon!";
            if(Name[i] == "Shadow Fiend"){
                SkillText[i] = "After 5s delay, deals damage to ALL enemies<br><br>100 / 200 / 300 magic damage";
            }
            if(Name[i] == "Razor"){
                SkillText[i] = "After 6s delay, deals damage to enemies in range 3.5 grids<br><br>100 / 200 / 300 total magic damage";
            }
            // This check comes after the named-hero overrides, so the Neutral class wins over any
            // name match.
            if(Class1[i] == "Neutral"){
                SkillText[i] = "Neutrals have no special skills";
            }
        }
    }
}
