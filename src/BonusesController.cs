/*
 * Counts how many distinct piece kinds of each race and class stand on the two sides of a 6 by 6
 * board, then turns those counts into tiered bonus flags on each piece. CheckStuff is the only
 * public entry point. It zeroes every counter, walks the cells flagged in Field.Friends and then
 * those in Field.Enemies, and looks up each cell's kind in Data.Race1 and Data.Class1. It then
 * calls GiveBonusesToFriends and GiveBonusesToEnemies. The counters are shared state: one Vector2
 * per race or class, with its two components filled by the two sides, and they hold current totals
 * only right after CheckStuff has run.
 */
using UnityEngine;

public class BonusesController : MonoBehaviour
{
    /// <summary>
    /// Scratch list of the piece kinds already counted during one CheckStuff call. The x components
    /// hold friendly kinds and the y components hold enemy kinds, and a component equal to 666
    /// marks a free slot. CheckStuff resets and searches entries 0 to 9, so at most 10 kinds per
    /// side are remembered.
    /// </summary>
    Vector2 [] Reserved = new Vector2[20];

    /// <summary>
    /// The race and class tallies follow. Each is a Vector2 whose two components count distinct
    /// piece kinds on the two sides. They are floats, but they only ever hold whole numbers because
    /// they start at zero and only grow by 1. Because they are public, Unity serializes them and
    /// shows them in the Inspector.
    /// </summary>
    public Vector2 Aquant;
    public Vector2 Avian;
    public Vector2 Cat;
    public Vector2 Dog;
    public Vector2 Elf;
    public Vector2 Dwarf;
    public Vector2 Human;
    public Vector2 Lizard;
    public Vector2 Orc;
    public Vector2 Rat;
    public Vector2 Undead;
    public Vector2 Ent;
    public Vector2 Assasin;
    public Vector2 Druid;
    public Vector2 Hunter;
    public Vector2 Knight;
    public Vector2 Mage;
    public Vector2 Warrior;
    public Vector2 Witch;
    public Vector2 Worker;

    /// <summary>
    /// Board state read by every method. Friends and Enemies mark which of the 36 cells belong to
    /// each side, ArrayOfChess holds each cell's piece kind as an index into Data, and Chess holds
    /// the objects that carry ChessLogic.
    /// </summary>
    public FieldData Field;

    /// <summary>
    /// Lookup tables indexed by piece kind. Race1 gives the race name and Class1 the class name,
    /// and both are compared against fixed strings, so a name spelled differently in the data
    /// matches no counter.
    /// </summary>
    public ChessData Data;




    // Start is called before the first frame update
    void Start()
    {
        
    }



    /// <summary>
    /// Recomputes all tallies from the current board and pushes the resulting bonuses to both
    /// sides. Within this class only CheckStuff writes the counters, so it must run after any
    /// change to which pieces stand where. Every cell flagged as friendly or enemy must hold a kind
    /// that is a valid index into both Race1 and Class1.
    /// </summary>
    public void CheckStuff()
    {

        // Zero every counter first. The passes below only add, so without this reset each call
        // would stack on top of the previous call's totals.
        Aquant = Vector2.zero;
        Avian = Vector2.zero;
        Cat = Vector2.zero;
        Dog = Vector2.zero;
        Elf = Vector2.zero;
        Dwarf  = Vector2.zero;
        Human = Vector2.zero;
        Lizard = Vector2.zero;
        Orc = Vector2.zero;
        Rat = Vector2.zero;
        Undead = Vector2.zero;
        Ent = Vector2.zero;
        Assasin = Vector2.zero;
        Druid = Vector2.zero;
        Hunter = Vector2.zero;
        Knight = Vector2.zero;
        Mage = Vector2.zero;
        Warrior = Vector2.zero;
        Witch = Vector2.zero;
        Worker = Vector2.zero;

        // Mark the first 10 slots on both sides as free. Kinds recorded by an earlier call are
        // forgotten here, so each call deduplicates from scratch.
        for (int i = 0; i < 10; i++)
	    {
            Reserved[i] = new Vector2(666,666);
	    }		

        // Friendly pass over all 36 cells, with i as the row index and j as the column index.
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                // Field.Chess is not checked here; the count uses ArrayOfChess alone for any cell
                // flagged as friendly.
                if (Field.Friends[i, j])
                {
                    // Save stays true only if this cell's kind is not yet in the friendly list.
                    // Example: two friendly cells both hold kind 5, whose race is Elf. The first
                    // finds no 5, stores it in Reserved[0].x and raises Elf.x to 1. The second
                    // finds 5 in Reserved[0].x and is skipped, so Elf.x stays at 1. Copies of one
                    // kind therefore count once.
                    bool Save = true;
                    // Searches the 10 friendly slots and compares only x components, so enemy
                    // kinds stored in y never block a friendly kind.
                    for (int k = 0; k < 10; k++)
                    {
                        // The integer kind is compared with a float slot; whole numbers below 2^24
                        // convert to float exactly, so ordinary index values match reliably.
                        if (Field.ArrayOfChess[i, j] == Reserved[k].x)
                        {                           
                            Save = false;
                            break;
                        }
                    }
                    // Record the kind in the first free slot. If all 10 slots are taken, the kind
                    // is still counted but not stored, so a repeat of it later in the pass is
                    // counted again.
                    if (Save)
                    {
                        for (int k = 0; k < 10; k++)
                        {
                            // A component still at 666 is a free slot. The break stops the kind
                            // from filling every remaining free slot.
                            if (Reserved[k].x == 666)
                            {
                                Reserved[k].x = Field.ArrayOfChess[i, j];
                                break;
                            }
                        }

                        // Each new kind adds to at most one race counter through Race1 and,
                        // separately below, to at most one class counter through Class1, so one
                        // piece can raise both, say, Elf and Mage. A name matching none of the
                        // listed strings adds to nothing.
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Aquant")
                        {
                            Aquant.x += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Avian")
                        {
                            Avian.y += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Cat")
                        {
                            Cat.x += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Dog")
                        {
                            Dog.x += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Elf")
                        {
                            Elf.x += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Dwarf")
                        {
                            Dwarf.x += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Human")
                        {
                            Human.y += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Lizard")
                        {
                            Lizard.x += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Orc")
                        {
                            Orc.x += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Rat")
                        {
                            Rat.y += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Undead")
                        {
                            Undead.y += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Ent")
                        {
                            Ent.x += 1;
                        }

                        // The class checks use Class1 with the same kind index and run whether or
                        // not a race matched above.
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Assasin")
                        {
                            Assasin.x += 1;
                        }
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Druid")
                        {
                            Druid.x += 1;
                        }
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Hunter")
                        {
                            Hunter.x += 1;
                        }
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Knight")
                        {
                            Knight.x += 1;
                        }
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Mage")
                        {
                            Mage.x += 1;
                        }
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Warrior")
                        {
                            Warrior.x += 1;
                        }
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Witch")
                        {
                            Witch.x += 1;
                        }
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Worker")
                        {
                            Worker.x += 1;
                        }
                    }

                }
            }
        }

        // The enemy pass mirrors the friendly one but tracks enemy kinds in the y components of
        // Reserved. The same kind can therefore be counted once for each side.
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                // As in the friendly pass, Field.Chess is not checked; ArrayOfChess alone supplies
                // the kind.
                if (Field.Enemies[i, j])
                {
                    bool Save = true;
                    for (int k = 0; k < 10; k++)
                    {
                        if (Field.ArrayOfChess[i, j] == Reserved[k].y)
                        {
                            Save = false;
                            break;
                        }
                    }
                    // Only a kind not yet seen on the enemy side reaches the counters below.
                    if (Save)
                    {
                        // The first free y slot receives the kind; with all 10 taken, the kind is
                        // counted but not remembered.
                        for (int k = 0; k < 10; k++)
                        {
                            if (Reserved[k].y == 666)
                            {
                                Reserved[k].y = Field.ArrayOfChess[i, j];
                                break;
                            }
                        }

                        // For every name, an enemy kind raises the component opposite to the one
                        // the friendly pass raised. For example, a friendly Elf adds to Elf.x and
                        // an enemy Elf adds to Elf.y, while a friendly Avian adds to Avian.y and
                        // an enemy Avian adds to Avian.x.
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Aquant")
                        {
                            Aquant.y += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Avian")
                        {
                            Avian.x += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Cat")
                        {
                            Cat.y += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Dog")
                        {
                            Dog.y += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Elf")
                        {
                            Elf.y += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Dwarf")
                        {
                            Dwarf.y += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Human")
                        {
                            Human.x += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Lizard")
                        {
                            Lizard.y += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Orc")
                        {
                            Orc.y += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Rat")
                        {
                            Rat.x += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Undead")
                        {
                            Undead.x += 1;
                        }
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Ent")
                        {
                            Ent.y += 1;
                        }

                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Assasin")
                        {
                            Assasin.y += 1;
                        }
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Druid")
                        {
                            Druid.y += 1;
                        }
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Hunter")
                        {
                            Hunter.y += 1;
                        }
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Knight")
                        {
                            Knight.y += 1;
                        }
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Mage")
                        {
                            Mage.y += 1;
                        }
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Warrior")
                        {
                            Warrior.y += 1;
                        }
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Witch")
                        {
                            Witch.y += 1;
                        }
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Worker")
                        {
                            Worker.y += 1;
                        }
                    }

                }
            }
        }

        // Bonuses are handed out only after both passes finish, so the flags are set from totals
        // that cover the whole board.
        GiveBonusesToFriends();
        GiveBonusesToEnemies();
    }



    /// <summary>
    /// Turns the x components into flags on each friendly cell that has an object in Field.Chess.
    /// It makes three board sweeps in order: clear, set flags, apply.
    /// </summary>
    void GiveBonusesToFriends()
    {
        // This sweep runs before the flag sweep because that sweep only ever writes true; letting
        // a tier from an earlier call lapse is left to NullifyBonuses.
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                // Cells with no piece object are skipped, since GetComponent is called on that
                // object.
                if (Field.Friends[i,j] && Field.Chess[i,j] != null)
                {
                    Field.Chess[i, j].GetComponent<ChessLogic>().NullifyBonuses();
                }
            }
        }

        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                // Tiers are cumulative: each threshold is tested on its own, so reaching a higher
                // tier also sets every lower one. Example: an Elf.x of 5 passes 2 and 4 but not 6,
                // which sets ElfBonus1 and ElfBonus2 only. A count of 0 sets nothing.
                if (Field.Chess[i, j] != null && Field.Friends[i, j])
                {
                    // Thresholds differ per name. Aquant and Avian start at a single kind, and
                    // their second tier needs 2.
                    if (Aquant.x >= 1)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().AuqantBonus1 = true;
                    }
                    if (Aquant.x >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().AuqantBonus2 = true;
                    }
                    if (Avian.x >= 1)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().AvianBonus1 = true;
                    }
                    if (Avian.x >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().AvianBonus2 = true;
                    }
                    // Cat starts at 2, and its second tier needs only 3.
                    if (Cat.x >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().CatBonus1 = true;
                    }
                    if (Cat.x >= 3)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().CatBonus2 = true;
                    }
                    // Elf is one of three names with three tiers, together with Druid and Mage;
                    // its thresholds step by two: 2, 4, 6.
                    if (Elf.x >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().ElfBonus1 = true;
                    }
                    if (Elf.x >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().ElfBonus2 = true;
                    }
                    if (Elf.x >= 6)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().ElfBonus3 = true;
                    }
                    if (Dwarf.x >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().DwarfBonus1 = true;
                    }
                    if (Dwarf.x >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().DwarfBonus2 = true;
                    }
                    // Human, Warrior and Witch need 3 for tier 1 and 6 for tier 2.
                    if (Human.x >= 3)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().HumanBonus1 = true;
                    }
                    if (Human.x >= 6)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().HumanBonus2 = true;
                    }
                    if (Lizard.x >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().LizardBonus1 = true;
                    }
                    if (Lizard.x >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().LizardBonus2 = true;
                    }
                    if (Orc.x >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().OrcBonus1 = true;
                    }
                    if (Orc.x >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().OrcBonus2 = true;
                    }
                    if (Rat.x >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().RatBonus1 = true;
                    }
                    if (Rat.x >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().RatBonus2 = true;
                    }
                    if (Undead.x >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().UndeadBonus1 = true;
                    }
                    if (Undead.x >= 3)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().UndeadBonus2 = true;
                    }
                    // Ent has a single tier, reached with one kind.
                    if (Ent.x >= 1)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().EntBonus1 = true;
                    }
                    // Assasin gains a tier with each of its first three kinds: counts 1, 2 and 3.
                    if (Assasin.x >= 1)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().AssasinBonus1 = true;
                    }
                    if (Assasin.x >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().AssasinBonus2 = true;
                    }
                    if (Assasin.x >= 3)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().AssasinBonus3 = true;
                    }
                    if (Druid.x >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().DruidBonus1 = true;
                    }
                    if (Druid.x >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().DruidBonus2 = true;
                    }
                    // Druid tier 3 needs a count of 7, the highest threshold in this sweep.
                    if (Druid.x >= 7)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().DruidBonus3 = true;
                    }
                    if (Hunter.x >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().HunterBonus1 = true;
                    }
                    if (Hunter.x >= 3)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().HunterBonus2 = true;
                    }
                    if (Knight.x >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().KnightBonus1 = true;
                    }
                    if (Knight.x >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().KnightBonus2 = true;
                    }
                    // Knight tier 3 needs 5, only one more than tier 2.
                    if (Knight.x >= 5)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().KnightBonus3 = true;
                    }
                    if (Mage.x >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().MageBonus1 = true;
                    }
                    if (Mage.x >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().MageBonus2 = true;
                    }
                    if (Mage.x >= 6)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().MageBonus3 = true;
                    }
                    if (Warrior.x >= 3)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().WarriorBonus1 = true;
                    }
                    if (Warrior.x >= 6)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().WarriorBonus2 = true;
                    }
                    if (Witch.x >= 3)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().WitchBonus1 = true;
                    }
                    if (Witch.x >= 6)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().WitchBonus2 = true;
                    }
                    // Worker is the last name checked, with tiers at 2 and 4.
                    if (Worker.x >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().WorkerBonus1 = true;
                    }
                    if (Worker.x >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().WorkerBonus2 = true;
                    }
                }
            }
        }

        // The apply sweep runs only after the flag sweep has finished for the whole board, so each
        // piece has its complete set of flags for this call before UpdateBonuses runs.
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if (Field.Friends[i, j] && Field.Chess[i, j] != null)
                {
                    Field.Chess[i, j].GetComponent<ChessLogic>().UpdateBonuses();
                }
            }
        }
    }

    /// <summary>
    /// Makes the same three sweeps as GiveBonusesToFriends, for cells flagged in Field.Enemies, but
    /// reads the y components. Every threshold is identical to the friendly side, so both sides
    /// reach a tier at the same count.
    /// </summary>
    void GiveBonusesToEnemies()
    {
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                // Clear enemy flags before setting them, because the flag sweep below only writes
                // true.
                if (Field.Enemies[i, j] && Field.Chess[i, j] != null)
                {
                    Field.Chess[i, j].GetComponent<ChessLogic>().NullifyBonuses();
                }
            }
        }

        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                // The cell test and the flag sweep mirror the friendly side; example: a Knight.y
                // of 4 sets KnightBonus1 and KnightBonus2 but not KnightBonus3.
                if (Field.Chess[i, j] != null && Field.Enemies[i, j])
                {
                    if (Aquant.y >= 1)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().AuqantBonus1 = true;
                    }
                    if (Aquant.y >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().AuqantBonus2 = true;
                    }
                    if (Avian.y >= 1)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().AvianBonus1 = true;
                    }
                    if (Avian.y >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().AvianBonus2 = true;
                    }
                    if (Cat.y >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().CatBonus1 = true;
                    }
                    if (Cat.y >= 3)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().CatBonus2 = true;
                    }
                    if (Elf.y >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().ElfBonus1 = true;
                    }
                    if (Elf.y >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().ElfBonus2 = true;
                    }
                    if (Elf.y >= 6)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().ElfBonus3 = true;
                    }
                    if (Dwarf.y >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().DwarfBonus1 = true;
                    }
                    if (Dwarf.y >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().DwarfBonus2 = true;
                    }
                    if (Human.y >= 3)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().HumanBonus1 = true;
                    }
                    if (Human.y >= 6)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().HumanBonus2 = true;
                    }
                    if (Lizard.y >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().LizardBonus1 = true;
                    }
                    if (Lizard.y >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().LizardBonus2 = true;
                    }
                    if (Orc.y >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().OrcBonus1 = true;
                    }
                    if (Orc.y >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().OrcBonus2 = true;
                    }
                    if (Rat.y >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().RatBonus1 = true;
                    }
                    if (Rat.y >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().RatBonus2 = true;
                    }
                    if (Undead.y >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().UndeadBonus1 = true;
                    }
                    if (Undead.y >= 3)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().UndeadBonus2 = true;
                    }
                    if (Ent.y >= 1)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().EntBonus1 = true;
                    }
                    if (Assasin.y >= 1)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().AssasinBonus1 = true;
                    }
                    if (Assasin.y >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().AssasinBonus2 = true;
                    }
                    if (Assasin.y >= 3)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().AssasinBonus3 = true;
                    }
                    if (Druid.y >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().DruidBonus1 = true;
                    }
                    if (Druid.y >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().DruidBonus2 = true;
                    }
                    if (Druid.y >= 7)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().DruidBonus3 = true;
                    }
                    if (Hunter.y >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().HunterBonus1 = true;
                    }
                    if (Hunter.y >= 3)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().HunterBonus2 = true;
                    }
                    if (Knight.y >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().KnightBonus1 = true;
                    }
                    if (Knight.y >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().KnightBonus2 = true;
                    }
                    if (Knight.y >= 5)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().KnightBonus3 = true;
                    }
                    if (Mage.y >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().MageBonus1 = true;
                    }
                    if (Mage.y >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().MageBonus2 = true;
                    }
                    if (Mage.y >= 6)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().MageBonus3 = true;
                    }
                    if (Warrior.y >= 3)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().WarriorBonus1 = true;
                    }
                    if (Warrior.y >= 6)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().WarriorBonus2 = true;
                    }
                    if (Witch.y >= 3)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().WitchBonus1 = true;
                    }
                    if (Witch.y >= 6)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().WitchBonus2 = true;
                    }
                    if (Worker.y >= 2)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().WorkerBonus1 = true;
                    }
                    if (Worker.y >= 4)
                    {
                        Field.Chess[i, j].GetComponent<ChessLogic>().WorkerBonus2 = true;
                    }
                }
            }
        }

        // Apply only after all enemy flags are set, in the same order as on the friendly side.
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if (Field.Enemies[i, j] && Field.Chess[i, j] != null)
                {
                    Field.Chess[i, j].GetComponent<ChessLogic>().UpdateBonuses();
                }
            }
        }
    }

}
