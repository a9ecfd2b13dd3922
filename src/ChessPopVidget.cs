/*
 * Fills an info panel for one chess piece. FormVidget copies the piece's stats and looks up its
 * portrait, ability, class, race and texts in the shared data tables by the piece's ChessID. It
 * then stores the piece and rebuilds the row of effect icons. CheckEffects turns the piece's bonus
 * flags into one counter per race and class, and FormEffects reads those counters to place icons.
 * The two must run in that order, after the piece has been stored, and the counters are reset on
 * every call.
 */
using UnityEngine.UI;
using UnityEngine;
using TMPro;


public class ChessPopVidget : MonoBehaviour
{
    public TextMeshProUGUI T_Hp, T_Damage, T_AttackTime, T_Armor, T_PhysResist, T_Name,  T_Class, T_Race, T_ClassText, T_RaceText, T_Regen, T_Ability, T_AbilityText;

    /// <summary>
    /// These counters hold the number of active bonus flags for each race and class. Only whether a
    /// counter is above zero matters when icons are placed.
    /// </summary>
    private int Aquant, Avian, Cat, Dog, Elf,  Dwarf,  Human, Lizard, Orc, Rat, Undead, Ent, Assasin, Druid, Hunter, Knight, Mage, Warrior, Witch, Worker;

    public Image[] ArrayOfEffectPics;


    public Image Portrait, ClassPic, RacePic, AbilityPic, TierPic, BowSword;
    public Sprite EmptySprite, MiniBow, MiniSword;
    public Sprite[] TierSprites;

    /// <summary>
    /// This holds the piece shown last. CheckEffects reads its bonus flags, so it must be set
    /// before that step runs.
    /// </summary>
    private ChessLogic Logic;

    public ChessData Data;




    // Start is called before the first frame update
    void Start()
    {

    }

    public void FormVidget(ChessLogic TargetLogic)
    {
        // The name colour depends on unit cost: a cost of 1 picks ColorList[0] and a cost of 5
        // picks ColorList[4]. Cost must therefore lie in 1..5, or the lookup goes out of range.
        Color[] ColorList = new Color[5];

        ColorList[0] = new Color(0.66f, 0.66f, 0.66f, 1f);
        ColorList[1] = new Color(0.18f, 0.45f, 0.55f, 1f);
        ColorList[2] = new Color(0.1f, 0.16f, 1f, 1f);
        ColorList[3] = new Color(1f, 0f, 0.7f, 1f);
        ColorList[4] = new Color(1f, 0.43f, 0f, 1f);

        T_Name.color = ColorList[Data.Cost[TargetLogic.ChessID]-1];


        Portrait.sprite = Data.Sprite[TargetLogic.ChessID];
        AbilityPic.sprite = Data.Abilities[TargetLogic.ChessID];
        T_AbilityText.text = Data.SkillText[TargetLogic.ChessID];

        T_Name.text = Data.Name[TargetLogic.ChessID].ToString();
        T_Regen.text = TargetLogic.HpRegen.ToString();
        // Tier is 1-based while TierSprites is 0-based, so tier 2 shows TierSprites[1].
        TierPic.sprite = TierSprites[TargetLogic.Tier - 1];
        if (TargetLogic.Ranged)
        {
            BowSword.sprite = MiniBow;
        }
        else
        {
            BowSword.sprite = MiniSword;
        }

            // The piece is stored before CheckEffects runs at the end of this method, because that
            // step reads the flags through this field and not through the parameter.
            Logic = TargetLogic;

        T_Hp.text = TargetLogic.Hp.ToString();
        T_Damage.text = TargetLogic.Damage.ToString();
        T_AttackTime.text = TargetLogic.AttackTime.ToString();
        T_Armor.text = TargetLogic.Armor.ToString();
        // Physical resistance is shown with a percent sign, so a value of 25 reads as 25%.
        T_PhysResist.text = TargetLogic.PhysResist.ToString() + "%";


        T_Class.text = Data.Class1[TargetLogic.ChessID].ToString();
        T_Race.text = Data.Race1[TargetLogic.ChessID].ToString();

        T_ClassText.text = Data.ClassText[TargetLogic.ChessID].ToString();
        T_RaceText.text = Data.RaceText[TargetLogic.ChessID].ToString();

        RacePic.sprite = Data.ConcreteRace[TargetLogic.ChessID];
        ClassPic.sprite = Data.ConcreteClass[TargetLogic.ChessID];

        CheckEffects();
        FormEffects();
    }

    private void CheckEffects()
    {
        // Every counter is zeroed first, so icons from a previously shown piece do not carry over.
        Aquant = 0;
        Avian = 0;
        Cat = 0;
        Dog = 0;
        Elf = 0;
        Dwarf = 0;
        Human = 0;
        Lizard = 0;
        Orc = 0;
        Rat = 0;
        Undead = 0;
        Ent = 0;
        Assasin = 0;
        Druid = 0;
        Hunter = 0;
        Knight = 0;
        Mage = 0;
        Warrior = 0;
        Witch = 0;
        Worker = 0;


        // Each true flag adds one, so a piece with all three AuqantBonus flags set ends with
        // Aquant = 3.
        if (Logic.AuqantBonus1) { Aquant++; }
        if (Logic.AuqantBonus2) { Aquant++; }
        if (Logic.AuqantBonus3) { Aquant++; }

        if (Logic.AvianBonus1) { Avian++; }
        if (Logic.AvianBonus2) { Avian++; }
        if (Logic.AvianBonus3) { Avian++; }

        if (Logic.CatBonus1) { Cat++; }
        if (Logic.CatBonus2) { Cat++; }
        if (Logic.CatBonus3) { Cat++; }

        if (Logic.DogBonus1) { Dog++; }
        if (Logic.DogBonus2) { Dog++; }
        if (Logic.DogBonus3) { Dog++; }

        // Some bonuses count only when the piece's own Race string matches, as here for Elf, Dwarf
        // and Orc. Others, such as Avian, Human or Undead, count whenever the flag is set,
        // whatever the piece's race.
        if (Logic.ElfBonus1 && Logic.Race == "Elf") { Elf++; }
        if (Logic.ElfBonus2 && Logic.Race == "Elf") { Elf++; }
        if (Logic.ElfBonus3 && Logic.Race == "Elf") { Elf++; }

        if (Logic.DwarfBonus1 && Logic.Race == "Dwarf") { Dwarf++; }
        if (Logic.DwarfBonus2 && Logic.Race == "Dwarf") { Dwarf++; }
        if (Logic.DwarfBonus3 && Logic.Race == "Dwarf") { Dwarf++; }

        if (Logic.HumanBonus1) { Human++; }
        if (Logic.HumanBonus2) { Human++; }

        // Lizard mixes both rules: the first flag needs Race "Lizard", while the second counts on
        // its own.
        if (Logic.LizardBonus1 && Logic.Race == "Lizard") { Lizard++; }
        if (Logic.LizardBonus2) { Lizard++; }

        if (Logic.OrcBonus1 && Logic.Race == "Orc") { Orc++; }
        if (Logic.OrcBonus2 && Logic.Race == "Orc") { Orc++; }

        if (Logic.RatBonus1) { Rat++; }
        if (Logic.RatBonus2) { Rat++; }

        if (Logic.UndeadBonus1) { Undead++; }
        if (Logic.UndeadBonus2) { Undead++; }
        if (Logic.UndeadBonus3) { Undead++; }

        if (Logic.EntBonus1) { Ent++; }

        // Class bonuses follow the same split. Assasin, Druid, Hunter, Knight, Warrior and Worker
        // require a matching Class string, while Mage and Witch do not.
        if (Logic.AssasinBonus1 && Logic.Class == "Assasin") { Assasin++; }
        if (Logic.AssasinBonus2 && Logic.Class == "Assasin") { Assasin++; }
        if (Logic.AssasinBonus3 && Logic.Class == "Assasin") { Assasin++; }

        if (Logic.DruidBonus1 && Logic.Class == "Druid") { Druid++; }
        if (Logic.DruidBonus2 && Logic.Class == "Druid") { Druid++; }

        if (Logic.HunterBonus1 && Logic.Class == "Hunter") { Hunter++; }
        if (Logic.HunterBonus2 && Logic.Class == "Hunter") { Hunter++; }

        if (Logic.KnightBonus1 && Logic.Class == "Knight") { Knight++; }
        if (Logic.KnightBonus2 && Logic.Class == "Knight") { Knight++; }
        if (Logic.KnightBonus3 && Logic.Class == "Knight") { Knight++; }

        if (Logic.MageBonus1) { Mage++; }
        if (Logic.MageBonus2) { Mage++; }

        if (Logic.WarriorBonus1 && Logic.Class == "Warrior") { Warrior++; }
        if (Logic.WarriorBonus2 && Logic.Class == "Warrior") { Warrior++; }
        if (Logic.WarriorBonus3 && Logic.Class == "Warrior") { Warrior++; }

        if (Logic.WitchBonus1) { Witch++; }
        if (Logic.WitchBonus2) { Witch++; }

        if (Logic.WorkerBonus1 && Logic.Class == "Worker") { Worker++; }
        if (Logic.WorkerBonus2 && Logic.Class == "Worker") { Worker++; }



}

private void FormEffects()
    {
        // All icon slots are reset to the empty sprite first, so slots left unused by this call
        // show nothing from the previous piece.
        for (int i = 0; i < ArrayOfEffectPics.Length; i++)
        { ArrayOfEffectPics[i].sprite = EmptySprite; }

        // Slot points to the next free icon, and icons are packed from the left in a fixed order,
        // races first and then classes. For example, if only Cat and Knight are active, Cat takes
        // slot 0 and Knight takes slot 1.
        int Slot = 0;

        if (Aquant > 0) { ArrayOfEffectPics[Slot].sprite = Data.Races_pics[0]; Slot++; }
        if (Avian > 0) { ArrayOfEffectPics[Slot].sprite = Data.Races_pics[1]; Slot++; }
        if (Cat > 0) { ArrayOfEffectPics[Slot].sprite = Data.Races_pics[2]; Slot++; }
        if (Dog > 0) { ArrayOfEffectPics[Slot].sprite = Data.Races_pics[3]; Slot++; }
        if (Elf > 0) { ArrayOfEffectPics[Slot].sprite = Data.Races_pics[4]; Slot++; }
        if (Dwarf > 0) { ArrayOfEffectPics[Slot].sprite = Data.Races_pics[5]; Slot++; }
        if (Human > 0) { ArrayOfEffectPics[Slot].sprite = Data.Races_pics[6]; Slot++; }
        if (Lizard > 0) { ArrayOfEffectPics[Slot].sprite = Data.Races_pics[7]; Slot++; }
        if (Orc > 0) { ArrayOfEffectPics[Slot].sprite = Data.Races_pics[8]; Slot++; }
        if (Rat > 0) { ArrayOfEffectPics[Slot].sprite = Data.Races_pics[9]; Slot++; }
        if (Undead > 0) { ArrayOfEffectPics[Slot].sprite = Data.Races_pics[10]; Slot++; }
        if (Ent > 0) { ArrayOfEffectPics[Slot].sprite = Data.Races_pics[11]; Slot++; }

        // Class icons come from Classses_pics, indexed 0..7 in the same order as the counters
        // below.
        if (Assasin > 0) { ArrayOfEffectPics[Slot].sprite = Data.Classses_pics[0]; Slot++; }
        if (Druid > 0) { ArrayOfEffectPics[Slot].sprite = Data.Classses_pics[1]; Slot++; }
        if (Hunter > 0) { ArrayOfEffectPics[Slot].sprite = Data.Classses_pics[2]; Slot++; }
        if (Knight > 0) { ArrayOfEffectPics[Slot].sprite = Data.Classses_pics[3]; Slot++; }
        if (Mage > 0) { ArrayOfEffectPics[Slot].sprite = Data.Classses_pics[4]; Slot++; }
        if (Warrior > 0) { ArrayOfEffectPics[Slot].sprite = Data.Classses_pics[5]; Slot++; }
        if (Witch > 0) { ArrayOfEffectPics[Slot].sprite = Data.Classses_pics[6]; Slot++; }
        if (Worker > 0) { ArrayOfEffectPics[Slot].sprite = Data.Classses_pics[7]; Slot++; }

    }
}
