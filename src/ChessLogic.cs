/*
 * Runs one piece of an automatic battle on a 6x6 board. InitilizeStats loads base stats from
 * ChessData by ChessID and Tier, and NullifyBonuses followed by UpdateBonuses turns the race and
 * class flags into the stats used in combat. While FightPhaze is true, Update ticks skills and
 * regeneration and runs ChooseTarget every frame. It then fires PerformAttack on the attack timer
 * when a foe is in reach, or PerformMove on the move timer to step toward one. Targeting reads the
 * GamplayField arrays shared by all pieces (RoundEnemy, RoundFriends, ArrayOfFigures), and
 * PerformMove and DestroyChess write to them, while incoming hits go through GetDamage or
 * GetMagicDamage and a piece at 0 Hp removes itself through DestroyChess.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChessLogic : MonoBehaviour
{



    /// <summary>
    /// Side flag. When false the piece hunts cells flagged in GameField.RoundEnemy and registers
    /// itself in RoundFriends; when true the two arrays swap roles.
    /// </summary>
    public bool Enemy;
    /// <summary>
    /// Set by CheckCloseTarget when a foe stands within attack reach and cleared by ChooseTarget
    /// when none does; Update attacks while it is true and moves while it is false.
    /// </summary>
    public bool Targeted;
    /// <summary>
    /// Foe in reach that PerformAttack shoots at; TargetDistanced is the farther foe that movement
    /// heads toward.
    /// </summary>
    public ChessLogic Target;
    public ChessLogic TargetDistanced;
    /// <summary>
    /// Board cell (row, column) that PerformMove jumps to; an x of 666 marks that there is no cell
    /// to go to.
    /// </summary>
    public Vector2 JumpTarget;

    public string Race;
    public string Class;
    public OpeningCrate MyHp;

    public int Hp;
    public int MaxHp;
    public int Base_MaxHp;
    public bool Ranged;
    public int Damage;
    public int Base_Damage;
    public float AttackTime;
    public float Base_AttackTime;
    public int Armor;
    public int Base_Armor;
    /// <summary>
    /// Percentage recomputed from Armor every frame in Update; GetDamage removes this share of
    /// physical damage.
    /// </summary>
    public float PhysResist;
    public int MagicResist;
    /// <summary>
    /// Percent chance compared with a roll from Random.Range(1, 100), which yields 1 to 99;
    /// CriticalStrike is the damage multiplier on a crit.
    /// </summary>
    public float CriticalChance;
    public float CriticalStrike;
    /// <summary>
    /// Seconds added to the first attack and move timers by UpdateBonuses.
    /// </summary>
    public float InitiativeDelay;
    public float Evasion;
    /// <summary>
    /// Fraction of the outgoing damage value healed when an attack is launched, e.g. 0.2.
    /// </summary>
    public float Lifesteal;
    /// <summary>
    /// Hit points added once per second during a fight; may be negative after Undead bonuses, and
    /// can then kill the piece.
    /// </summary>
    public int HpRegen;
    public int BlockChance;

    public int Tier;

    public int ChessID;

    public float TimerToAction;
    public float TimerToAttack;
    public float TimerToCheckTarget;

    /// <summary>
    /// Cell indices into the 6x6 GameField arrays, stored as whole numbers in floats; the x
    /// component is the first index.
    /// </summary>
    public Vector2 Coordinates;
    public GamplayField GameField;
    public FieldData FieldDat;
    ChessData Data;
    float RegenTimer;
    public ChessLogic[] EnemiesList = new ChessLogic[10];
    public bool FightPhaze;
    public GameObject Projectile;
    public GameObject MissBlock;
    /// <summary>
    /// Seconds until the first skill spawn in a fight; after that spawn it is reset to 60.
    /// </summary>
    float CastDelay = 5;

    /// <summary>
    /// Race and class bonus flags read by UpdateBonuses; each group has up to three tiers and,
    /// where a higher tier assigns the same stat, its value replaces the lower tier's.
    /// </summary>
    [HideInInspector]
    public bool AuqantBonus1;
    [HideInInspector]
    public bool AuqantBonus2;
    [HideInInspector]
    public bool AuqantBonus3;

    [HideInInspector]
    public bool AvianBonus1;
    [HideInInspector]
    public bool AvianBonus2;
    [HideInInspector]
    public bool AvianBonus3;

    [HideInInspector]
    public bool CatBonus1;
    [HideInInspector]
    public bool CatBonus2;
    [HideInInspector]
    public bool CatBonus3;

    [HideInInspector]
    public bool DogBonus1;
    [HideInInspector]
    public bool DogBonus2;
    [HideInInspector]
    public bool DogBonus3;

    [HideInInspector]
    public bool ElfBonus1;
    [HideInInspector]
    public bool ElfBonus2;
    [HideInInspector]
    public bool ElfBonus3;

    [HideInInspector]
    public bool DwarfBonus1;
    [HideInInspector]
    public bool DwarfBonus2;
    [HideInInspector]
    public bool DwarfBonus3;

    [HideInInspector]
    public bool HumanBonus1;
    [HideInInspector]
    public bool HumanBonus2;
    [HideInInspector]
    public bool HumanBonus3;

    [HideInInspector]
    public bool LizardBonus1;
    [HideInInspector]
    public bool LizardBonus2;
    [HideInInspector]
    public bool LizardBonus3;

    [HideInInspector]
    public bool OrcBonus1;
    [HideInInspector]
    public bool OrcBonus2;
    [HideInInspector]
    public bool OrcBonus3;

    [HideInInspector]
    public bool RatBonus1;
    [HideInInspector]
    public bool RatBonus2;
    [HideInInspector]
    public bool RatBonus3;

    [HideInInspector]
    public bool UndeadBonus1;
    [HideInInspector]
    public bool UndeadBonus2;
    [HideInInspector]
    public bool UndeadBonus3;

    [HideInInspector]
    public bool EntBonus1;
    [HideInInspector]
    public bool EntBonus2;
    [HideInInspector]
    public bool EntBonus3;

    [HideInInspector]
    public bool AssasinBonus1;
    [HideInInspector]
    public bool AssasinBonus2;
    [HideInInspector]
    public bool AssasinBonus3;

    [HideInInspector]
    public bool DruidBonus1;
    [HideInInspector]
    public bool DruidBonus2;
    [HideInInspector]
    public bool DruidBonus3;

    [HideInInspector]
    public bool HunterBonus1;
    [HideInInspector]
    public bool HunterBonus2;
    [HideInInspector]
    public bool HunterBonus3;

    [HideInInspector]
    public bool KnightBonus1;
    [HideInInspector]
    public bool KnightBonus2;
    [HideInInspector]
    public bool KnightBonus3;

    [HideInInspector]
    public bool MageBonus1;
    [HideInInspector]
    public bool MageBonus2;
    [HideInInspector]
    public bool MageBonus3;

    [HideInInspector]
    public bool WarriorBonus1;
    [HideInInspector]
    public bool WarriorBonus2;
    [HideInInspector]
    public bool WarriorBonus3;

    [HideInInspector]
    public bool WitchBonus1;
    [HideInInspector]
    public bool WitchBonus2;
    [HideInInspector]
    public bool WitchBonus3;

    [HideInInspector]
    public bool WorkerBonus1;
    [HideInInspector]
    public bool WorkerBonus2;
    [HideInInspector]
    public bool WorkerBonus3;



    void Start()
    {
        // Update does nothing but refresh PhysResist until FightPhaze is set to true.
        FightPhaze = false;
    }

    public void OnRoundStart()
    {
        // Clears all ten enemy slots at the start of a round.
        for(int i = 0; i < 10; i ++)
        {
            EnemiesList[i] = null;
        }
    }
    /// <summary>
    /// Needs FieldDat, ChessID and Tier set first. Health and damage scale linearly with Tier: a
    /// data damage of 45 at Tier 2 gives Base_Damage 90, while armor, attack time and magic resist
    /// do not scale. Current stats are copied from the Base_ values, which NullifyBonuses later
    /// restores.
    /// </summary>
    public void InitilizeStats()
    {//Set Unit`s Stats from Data base according to Chess`s ID
        Data = FieldDat.GetComponent<ChessData>();

        Ranged = Data.Ranged[ChessID];
        Base_Armor = Data.Armor[ChessID];
        Base_MaxHp = Data.Health[ChessID] * Tier;

        Base_Damage = Data.Damage[ChessID] * Tier;
        Base_AttackTime = Data.AttackSpeed[ChessID];
        Class = Data.Class1[ChessID];
        Race = Data.Race1[ChessID];
        MagicResist = Data.MagicResist[ChessID];
        Armor = Base_Armor;
        Damage = Base_Damage;
        MaxHp = Base_MaxHp;
        AttackTime = Base_AttackTime;
        Hp = Base_MaxHp;
        MaxHp = Base_MaxHp;
        TimerToAttack = AttackTime;
        // Gives each piece a first move delay of 0 to 0.1 seconds rather than a shared value.
        TimerToAction = Random.Range(0, 0.1f);
        
    }



    // Update is called once per frame
    void Update()
    {
        // Resistance curve: Armor 10 gives 0.52 / 1.38 = 0.377, floored to 37; Armor 0 gives 0.
        // Negative armor gives negative resistance that raises damage, e.g. Armor -5 gives -0.26 /
        // 0.66 * 100 = -39.4, floored to -40. Runs every frame, even outside the fight phase.
        PhysResist = Mathf.FloorToInt((0.052f * Armor) / (0.9f + 0.048f * Armor) * 100);
 
        if (FightPhaze)
        {
            // Skill casting: the first spawn comes 5 seconds into the fight and later ones every
            // 60 seconds, each handed to SkillsSpawner with this piece.
            CastDelay -= Time.deltaTime;
            if(CastDelay<= 0)
            {
                CastDelay = 60;
                FieldDat.GetComponent<SkillsSpawner>().Spawn(this);
            }
            // Regeneration ticks once per second, not per frame; HpRegen is applied whole each
            // tick and the result is clamped to MaxHp.
            RegenTimer -= Time.deltaTime;
            if (RegenTimer <= 0)
            {
                RegenTimer = 1;
                Hp += HpRegen;



                if (Hp >= MaxHp)
                {
                    Hp = MaxHp;
                }

                // A piece that dies here takes no further turn this frame.
                if (Hp <= 0)
                {
                    DestroyChess();
                    return;
                }
            }
            
            // Health bar fill as a 0 to 1 fraction; the float cast keeps integer division from
            // rounding it to 0. Example: 350 of 500 gives 0.7.
            MyHp.prograess = (float)Hp / MaxHp;
            MyHp.MaxHp = MaxHp;



            TimerToCheckTarget -= Time.deltaTime;
        
            // Target search runs every frame, so Targeted, Target, TargetDistanced and JumpTarget
            // reflect the current board before the timers below are read.
            ChooseTarget();

            if(Targeted)
            {
                // In reach: the attack timer counts down and the move timer is left alone. On
                // expiry it reloads from AttackTime, so an attack time of 1.5 gives one shot every
                // 1.5 seconds.
                TimerToAttack -= Time.deltaTime;

                if (TimerToAttack <= 0)
                {
                    TimerToAttack = AttackTime;

                    PerformAttack();
                }

            }
            
            else
            {
                // Out of reach: the attack timer is held full, so the first shot after stepping
                // into reach comes one whole AttackTime later. Meanwhile a move toward JumpTarget
                // happens every 0.7 to 1.0 seconds.
                TimerToAttack = AttackTime;
                TimerToAction -= Time.deltaTime;

                if (TimerToAction <= 0)
                {
                    TimerToAction = 0.7f + Random.Range(0f, 0.3f);

                    PerformMove();
                }
            }


        }
    }
    /// <summary>
    /// Looks for a foe within a square of half-width Range (3x3 for 1, 5x5 for 2) around this
    /// piece. Hits are collected in Targets, and the nearest by Euclidean distance becomes Target,
    /// so a diagonal neighbour at distance 1.41 still counts as range 1.
    /// </summary>
    bool CheckCloseTarget(int Range)
    {//Function used to determinate target in range 1 or in range 2
        bool Found = false;
        Vector2[] Targets = new Vector2[25];
        int TargetCounter = 0;

        Vector2 FinalTarget = new Vector2(0, 0);
        for (int i = 0; i < 25; i++)
        {
            // Unused slots stay at (666, 666), far enough away that they never come out nearest
            // while a real hit exists; the 100 threshold below tells the two apart.
            Targets[i] = new Vector2(666, 666);
        }
        for (int x = -Range; x <= Range; x++) 
        {
            for (int z = -Range; z <= Range; z++)
            {//Chek range 1 || 2
                // Clamping to 0..5 folds off-board offsets onto edge cells. An edge foe can
                // therefore be recorded several times, up to the 25 cells of the range-2 square.
                int Row = Mathf.Clamp((int)Coordinates.x + x,0,5);
                int Col = Mathf.Clamp((int)Coordinates.y + z,0,5);

                if(Enemy==false)
                {
                    if(GameField.RoundEnemy[Row,Col] == true)
                    {
                        Targets[TargetCounter] = new Vector2(Row,Col);
                        TargetCounter++;
                    }
                }
                else
                {
                    if (GameField.RoundFriends[Row, Col] == true)
                    {
                        Targets[TargetCounter] = new Vector2(Row, Col);
                        TargetCounter++;
                    }

                }


            }

        }
        //choose closest
        int ClosestIndex = 0;
        float ClosestDistance = 666f;

        // Ties keep the first cell scanned, in order of x offset then z offset, because the
        // comparison is strict.
        for (int i = 0; i < 25; i++)
        {
            if (Vector2.Distance(Coordinates, Targets[i]) < ClosestDistance)
            {
                ClosestDistance = Vector2.Distance(Coordinates, Targets[i]);
                ClosestIndex = i;
            }
        }

        FinalTarget = Targets[ClosestIndex];
        // Found becomes true even when ArrayOfFigures holds nothing at the flagged cell; Target
        // and Targeted then keep their earlier values.
        if (ClosestDistance < 100f)
        {
            Found = true;
            if (GameField.ArrayOfFigures[(int)FinalTarget.x, (int)FinalTarget.y] != null)
            {
                Target = GameField.ArrayOfFigures[(int)FinalTarget.x, (int)FinalTarget.y].GetComponent<ChessLogic>();
                Targeted = true;
            }
        }
        return Found;
    }
    /// <summary>
    /// Search order: range 1 for every piece, range 2 only for ranged pieces, then a board-wide
    /// search that plans movement. Assassins plan for the farthest foe and everyone else for the
    /// nearest. Targeted is cleared only in that last branch.
    /// </summary>
    public void ChooseTarget()
    {
        bool Response = CheckCloseTarget(1);

        //Check Range 2 if unit is ranged
        if(Response == false)
        {
            if (Ranged == true)
            {
                Response = CheckCloseTarget(2);
            }

        }

        if (Response == false)
        {
            if(Class == "Assasin")
            {
                DeterminateAssasinTarget();
            }
            else
            {
                DeterminateDistancedTarget();
            }

            Targeted = false;
        }

    }
    /// <summary>
    /// Scans the whole 6x6 board for foe cells (up to ten) and picks the nearest. Then it stores in
    /// JumpTarget the free cell next to that foe (within 1 for melee, 2 for ranged) that is closest
    /// to this piece. If the foe has no free cell around it, TryAgain repeats the search without
    /// that foe.
    /// </summary>
    public void DeterminateDistancedTarget()//Find target at Min Distance and a free cell near it
    {
        
        Vector2 FinalTarget = new Vector2(666,666);
        Vector2[] Targets = new Vector2[10];
        int TargetCounter = 0;
        
        for(int i = 0; i< 10;i ++)
        {
            Targets[i] = new Vector2(666,666);
        }

        for(int x = 0 ; x < 6; x++)
        {

            for(int z = 0; z<6 ; z++)
            {

                if(Enemy == false)
                {

                    if(GameField.RoundEnemy[x,z] == true)
                    {
                        Targets[TargetCounter] = new Vector2(x,z);
                        TargetCounter++;

                    }

                }
                else
                {
                    if(GameField.RoundFriends[x,z] == true)
                    {
                        Targets[TargetCounter] = new Vector2(x,z);
                        TargetCounter++;

                    }

                }

            }

        }
        int ClosestIndex = 0;
        float ClosestDistance = 666f;

        for (int i = 0; i < 10; i++)
        {
            if (Vector2.Distance(Coordinates, Targets[i]) < ClosestDistance)
            {
                ClosestDistance = Vector2.Distance(Coordinates, Targets[i]);
                ClosestIndex = i;
            }
        }

        Vector2 ChosenFoe = Targets[ClosestIndex];
        // With no foe flagged on the board every slot keeps the 666 marker and nothing below runs,
        // so TargetDistanced and JumpTarget keep their earlier values.
        if (ChosenFoe.x != 666)
        {
            // If the flagged cell holds no figure, FinalTarget stays at (666, 666) and the clamped
            // search below only ever looks at cell (5, 5).
            if (GameField.ArrayOfFigures[(int)ChosenFoe.x, (int)ChosenFoe.y] != null)
            {
                FinalTarget = new Vector2((int)ChosenFoe.x, (int)ChosenFoe.y);
                TargetDistanced = GameField.ArrayOfFigures[(int)ChosenFoe.x, (int)ChosenFoe.y].GetComponent<ChessLogic>();
            }

            Vector2[] MyPlaceables = new Vector2[25];

            for (int i = 0; i < 25; i++)
            {
                MyPlaceables[i] = new Vector2(666, 666);
            }

            int TargetableCounter = 0;

            // Melee pieces look at the 3x3 block around the foe and ranged ones at the 5x5 square,
            // both clamped to the board. Clamping can list an edge cell more than once, and the 25
            // slots fit the largest square.
            if (Ranged == false)
            {
                for (int x = -1; x <= 1; x++)
                {
                    for (int z = -1; z <= 1; z++)
                    {
                        int Row = Mathf.Clamp((int)FinalTarget.x + x, 0, 5);
                        int Col = Mathf.Clamp((int)FinalTarget.y + z, 0, 5);


                        if (GameField.ArrayOfFigures[Row, Col] == null)
                        {
                            MyPlaceables[TargetableCounter] = new Vector2(Row, Col);
                            TargetableCounter++;
                        }


                    }
                }
            }
            else
            {
                for (int x = -2; x <= 2; x++)
                {
                    for (int z = -2; z <= 2; z++)
                    {
                        int Row = Mathf.Clamp((int)FinalTarget.x + x, 0, 5);
                        int Col = Mathf.Clamp((int)FinalTarget.y + z, 0, 5);

                        if (GameField.ArrayOfFigures[Row, Col] == null)
                        {
                            MyPlaceables[TargetableCounter] = new Vector2(Row, Col);
                            TargetableCounter++;
                        }
                    }
                }

            }


            int ClosestPlace = 666;
            float ClosestPlaceDistance = 666;

            for (int i = 0; i < 25; i++)
            {

                if (Vector2.Distance(Coordinates, MyPlaceables[i]) < ClosestPlaceDistance)
                {
                    ClosestPlaceDistance = Vector2.Distance(Coordinates, MyPlaceables[i]);
                    ClosestPlace = i;
                }

            }
            // Example: a melee piece at (0, 0) with a foe at (3, 3) and all its neighbours free
            // picks (2, 2), at distance 2.83, over the other eight.
            if (ClosestPlaceDistance < 100)
            {
                JumpTarget = MyPlaceables[ClosestPlace];
            }
            else
            {
                TryAgain(FinalTarget);
            }

        }
    }
    /// <summary>
    /// Mirror of DeterminateDistancedTarget that picks the farthest foe and, around it, the free
    /// cell farthest from this piece, which puts the assassin on the far side of that foe. The
    /// sentinels here are this piece's own coordinates, at distance 0, so they never win a farthest
    /// comparison.
    /// </summary>
    public void DeterminateAssasinTarget()//Find target at Max Distance and the farthest free cell near it
    {

        Vector2 FinalTarget = new Vector2(Coordinates.x, Coordinates.y);
        Vector2[] Targets = new Vector2[10];
        int TargetCounter = 0;

        for (int i = 0; i < 10; i++)
        {
            Targets[i] = new Vector2(Coordinates.x, Coordinates.y);
        }

        for (int x = 0; x < 6; x++)
        {

            for (int z = 0; z < 6; z++)
            {

                if (Enemy == false)
                {

                    if (GameField.RoundEnemy[x, z] == true)
                    {
                        Targets[TargetCounter] = new Vector2(x, z);
                        TargetCounter++;

                    }

                }
                else
                {
                    if (GameField.RoundFriends[x, z] == true)
                    {
                        Targets[TargetCounter] = new Vector2(x, z);
                        TargetCounter++;

                    }

                }

            }

        }
        int FarthestIndex = 0;
        float FarthestDistance = 0;

        for (int i = 0; i < 10; i++)
        {
            if (Vector2.Distance(Coordinates, Targets[i]) > FarthestDistance)
            {
                FarthestDistance = Vector2.Distance(Coordinates, Targets[i]);
                FarthestIndex = i;
            }
        }

        Vector2 ChosenFoe = Targets[FarthestIndex];
        // Since the sentinels are board coordinates, this test always passes here. With no foe
        // flagged, ChosenFoe is this piece's own cell, so if the board lists this piece there
        // TargetDistanced becomes this piece itself.
        if (ChosenFoe.x != 666)
        {
            if (GameField.ArrayOfFigures[(int)ChosenFoe.x, (int)ChosenFoe.y] != null)
            {
                FinalTarget = new Vector2((int)ChosenFoe.x, (int)ChosenFoe.y);
                TargetDistanced = GameField.ArrayOfFigures[(int)ChosenFoe.x, (int)ChosenFoe.y].GetComponent<ChessLogic>();
            }

            Vector2[] MyPlaceables = new Vector2[25];

            for (int i = 0; i < 25; i++)
            {
                MyPlaceables[i] = new Vector2(Coordinates.x, Coordinates.y);
            }

            int TargetableCounter = 0;

            if (Ranged == false)
            {
                for (int x = -1; x <= 1; x++)
                {
                    for (int z = -1; z <= 1; z++)
                    {
                        int Row = Mathf.Clamp((int)FinalTarget.x + x, 0, 5);
                        int Col = Mathf.Clamp((int)FinalTarget.y + z, 0, 5);


                        if (GameField.ArrayOfFigures[Row, Col] == null)
                        {
                            MyPlaceables[TargetableCounter] = new Vector2(Row, Col);
                            TargetableCounter++;
                        }


                    }
                }
            }
            else
            {
                for (int x = -2; x <= 2; x++)
                {
                    for (int z = -2; z <= 2; z++)
                    {
                        int Row = Mathf.Clamp((int)FinalTarget.x + x, 0, 5);
                        int Col = Mathf.Clamp((int)FinalTarget.y + z, 0, 5);

                        if (GameField.ArrayOfFigures[Row, Col] == null)
                        {
                            MyPlaceables[TargetableCounter] = new Vector2(Row, Col);
                            TargetableCounter++;
                        }
                    }
                }

            }


            int FarthestPlace = 666;
            float FarthestPlaceDistance = 0;

            // Example: an assassin at (0, 0) aiming at a foe on (3, 3) with free neighbours picks
            // (4, 4), at distance 5.66.
            for (int i = 0; i < 25; i++)
            {

                if (Vector2.Distance(Coordinates, MyPlaceables[i]) > FarthestPlaceDistance)
                {
                    FarthestPlaceDistance = Vector2.Distance(Coordinates, MyPlaceables[i]);
                    FarthestPlace = i;
                }

            }
            // FarthestPlace stays 666 only when no free cell lies away from this piece.
            // JumpTarget then gets the 666 marker, which makes PerformMove skip.
            if (FarthestPlace != 666)
            {
                JumpTarget = MyPlaceables[FarthestPlace];
            }
            else
            {
                JumpTarget = new Vector2(666,666);
            }

        }
    }

    /// <summary>
    /// One retry of DeterminateDistancedTarget that skips the foe cell passed in Exception. It does
    /// not recurse: if the new foe has no free neighbour either, JumpTarget is set to the 666
    /// marker and PerformMove will not move.
    /// </summary>
    public void TryAgain(Vector2 Exception)
    {
        Vector2 FinalTarget = new Vector2(666, 666);
        Vector2[] Targets = new Vector2[10];
        int TargetCounter = 0;

        for (int i = 0; i < 10; i++)
        {
            Targets[i] = new Vector2(666, 666);
        }

        for (int x = 0; x < 6; x++)
        {

            for (int z = 0; z < 6; z++)
            {

                if (Enemy == false)
                {

                    if (GameField.RoundEnemy[x, z] == true)
                    {
                        Targets[TargetCounter] = new Vector2(x, z);
                        TargetCounter++;

                    }

                }
                else
                {
                    if (GameField.RoundFriends[x, z] == true)
                    {
                        Targets[TargetCounter] = new Vector2(x, z);
                        TargetCounter++;

                    }

                }

            }

        }
        int ClosestIndex = 0;
        float ClosestDistance = 666f;

        for (int i = 0; i < 10; i++)
        {
            // If every listed foe equals Exception, ClosestIndex stays 0 and Targets[0] is used
            // anyway. With one foe on the board that is the excluded cell, whose neighbours were
            // just found full, so JumpTarget ends at the marker.
            if (Vector2.Distance(Coordinates, Targets[i]) < ClosestDistance && Targets[i] != Exception)
            {
                ClosestDistance = Vector2.Distance(Coordinates, Targets[i]);
                ClosestIndex = i;
            }
        }

        Vector2 ChosenFoe = Targets[ClosestIndex];
        if (ChosenFoe.x != 666)
        {
            if (GameField.ArrayOfFigures[(int)ChosenFoe.x, (int)ChosenFoe.y] != null)
            {
                FinalTarget = new Vector2((int)ChosenFoe.x, (int)ChosenFoe.y);
                TargetDistanced = GameField.ArrayOfFigures[(int)ChosenFoe.x, (int)ChosenFoe.y].GetComponent<ChessLogic>();
            }

            Vector2[] MyPlaceables = new Vector2[25];

            for (int i = 0; i < 25; i++)
            {
                MyPlaceables[i] = new Vector2(666, 666);
            }

            int TargetableCounter = 0;

            if (Ranged == false)
            {
                for (int x = -1; x <= 1; x++)
                {
                    for (int z = -1; z <= 1; z++)
                    {
                        int Row = Mathf.Clamp((int)FinalTarget.x + x, 0, 5);
                        int Col = Mathf.Clamp((int)FinalTarget.y + z, 0, 5);


                        if (GameField.ArrayOfFigures[Row, Col] == null)
                        {
                            MyPlaceables[TargetableCounter] = new Vector2(Row, Col);
                            TargetableCounter++;
                        }


                    }
                }
            }
            else
            {
                for (int x = -2; x <= 2; x++)
                {
                    for (int z = -2; z <= 2; z++)
                    {
                        int Row = Mathf.Clamp((int)FinalTarget.x + x, 0, 5);
                        int Col = Mathf.Clamp((int)FinalTarget.y + z, 0, 5);

                        if (GameField.ArrayOfFigures[Row, Col] == null)
                        {
                            MyPlaceables[TargetableCounter] = new Vector2(Row, Col);
                            TargetableCounter++;
                        }
                    }
                }

            }


            int ClosestPlace = 666;
            float ClosestPlaceDistance = 666;

            for (int i = 0; i < 25; i++)
            {

                if (Vector2.Distance(Coordinates, MyPlaceables[i]) < ClosestPlaceDistance)
                {
                    ClosestPlaceDistance = Vector2.Distance(Coordinates, MyPlaceables[i]);
                    ClosestPlace = i;
                }

            }
            if (ClosestPlaceDistance < 100)
            {
                JumpTarget = MyPlaceables[ClosestPlace];
            }
            else
            {
               
                JumpTarget = new Vector2(666, 666);
            }

        }
    }

    /// <summary>
    /// Called from Update when the attack timer runs out. Damage is not applied here: a projectile
    /// is spawned just above this piece and given the damage value, the target and the crit flag.
    /// </summary>
    public void PerformAttack()
    {
        
        if (Target != null)
        {
            int DamageValue = Damage;
            bool didCrit = false;
            // Roll of 1 to 99 against the percent chance: CriticalChance 20 crits on 20 of the 99
            // values. A crit multiplies and floors, e.g. Damage 45 with CriticalStrike 3 gives
            // 135.
            if (Random.Range(1, 100) <= CriticalChance)
            {
                DamageValue = Mathf.FloorToInt(Damage * CriticalStrike);

                didCrit = true;
                print(DamageValue);
            }

            GameObject NewProjectile = Instantiate(Projectile);
            NewProjectile.transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z);
            NewProjectile.GetComponent<ChessProjectile>().FlyAndDamage(DamageValue, Target, didCrit);

            // Lifesteal heals at launch from the rolled value, before the target's evasion, armor
            // or block, and is not clamped here; Update clamps Hp to MaxHp at the next regen tick.
            // Example: 135 with Lifesteal 0.2 heals 27.
            Hp += Mathf.FloorToInt(DamageValue * Lifesteal);
        }
        else
        {
            // A destroyed target compares equal to null under Unity's object equality, so a fresh
            // search runs instead of firing.
            ChooseTarget();
        }
    }
    public void PerformMove()
    {
        // Jumps only when a distant foe is known and JumpTarget is not the 666 marker.
        if (TargetDistanced != null)
        {
            if (JumpTarget.x != 666)
            {

                // Offset from the current position to the destination grid cell. Both tweens are
                // blendable, so the 0.3 upward hop plays out and back (two yoyo loops) on top of
                // the straight move. Assassins take 0.8 seconds instead of 0.5.
                Vector3 MoveVec = (FieldDat.Grids[(int)JumpTarget.x, (int)JumpTarget.y].position - transform.position);

                if (Class != "Assasin")
                {
                    transform.DOBlendableMoveBy(MoveVec, 0.5f);
                    transform.DOBlendableMoveBy(new Vector3(0, 0.3f, 0), 0.25f).SetLoops(2, LoopType.Yoyo);
                }
                else
                {
                    transform.DOBlendableMoveBy(MoveVec, 0.8f);
                    transform.DOBlendableMoveBy(new Vector3(0, 0.3f, 0), 0.4f).SetLoops(2, LoopType.Yoyo);


                }
                // The board arrays change at once, while the tween is still playing, so other
                // pieces see the new cell as taken and the old one as free from this frame on.
                // Coordinates must change last because the old cell is cleared through them.
                GameField.ArrayOfFigures[(int)Coordinates.x, (int)Coordinates.y] = null;
                GameField.ArrayOfFigures[(int)JumpTarget.x, (int)JumpTarget.y] = gameObject;
                if(Enemy == true)
                {
                    GameField.RoundEnemy[(int)Coordinates.x, (int)Coordinates.y] = false;
                    GameField.RoundEnemy[(int)JumpTarget.x, (int)JumpTarget.y] = true;
                }
                else
                {
                    GameField.RoundFriends[(int)Coordinates.x, (int)Coordinates.y] = false;
                    GameField.RoundFriends[(int)JumpTarget.x, (int)JumpTarget.y] = true;
                }


                Coordinates = new Vector2((int)JumpTarget.x, (int)JumpTarget.y);
            }


        }

    }
    public void GetMagicDamage( int _Damage)
    {//Handling Magical Damage same as Physical
        int dmg = _Damage;
        // Magic damage ignores evasion and PhysResist (MagicResist is not read here). Only a block
        // halves it, as in GetDamage.
        if (CheckIfNotBlocked() == false)
        {
            // Integer division floors odd values: 75 becomes 37.
            dmg = Mathf.FloorToInt(dmg / 2);
        }
        MyHp.HpHit(dmg);
        Hp -= dmg;

        if (Hp <= 0)
        {
            DestroyChess();
        }
    }
    public void GetDamage( int _Damage)
    {//Handling Damage
        // CheckIfHit returns true when the attack lands. On a miss no damage is taken and only
        // the "Miss" popup is spawned.
        if (CheckIfHit() == true)
        {
            // The float product is truncated by the int cast. With negative resistance damage
            // grows: 50 damage against -40 PhysResist gives 50 * 1.4 = 70.
            int TrueDamage = (int)(_Damage * ((100 - PhysResist) / 100));

            // CheckIfNotBlocked returns true when the hit is NOT blocked, so damage is halved only on
            // a successful block roll. Example: 100 damage against 37 PhysResist gives 63, or 31
            // after a block.
            if(CheckIfNotBlocked() == false)
            {
                TrueDamage = Mathf.FloorToInt(TrueDamage / 2);
            }
            MyHp.HpHit(TrueDamage);

            Hp -= TrueDamage;

            if (Hp <= 0)
            {
                DestroyChess();
            }
        }
    }

    /// <summary>
    /// Evasion 40 misses on rolls 1 to 40 out of 1 to 99; a miss spawns a MissBlock popup showing
    /// "Miss" at this piece.
    /// </summary>
    bool CheckIfHit()
    {//Check if Attack didnt Missed
        bool GotHit = true;
        if(Random.Range(1,100)<=Evasion)
        {
            GotHit = false;
            GameObject Blocked = Instantiate(MissBlock);
            Blocked.transform.position = transform.position;
            Blocked.GetComponent<ShowSomeDamage>().ActivateCrit("Miss", Color.white, transform.position);

        }

        return GotHit;
    }
    /// <summary>
    /// Same roll against BlockChance: the Knight value 65 blocks on 65 of the 99 values and shows
    /// "Block".
    /// </summary>
    bool CheckIfNotBlocked()
    {//Check If Attack not blocked
        bool GotHit = true;
        if (Random.Range(1, 100) <= BlockChance)
        {
            GotHit = false;
            GameObject Blocked = Instantiate(MissBlock);
            Blocked.transform.position = transform.position;
            Blocked.GetComponent<ShowSomeDamage>().ActivateCrit("Block", Color.white, transform.position);

        }

        return GotHit;
    }
    /// <summary>
    /// Finds every board cell holding this object and clears its occupant, its side flags and its
    /// RoundChess entry (set to 666). It then removes the first matching slot from the side's
    /// ten-slot Enemies or Friends list. CheckIfFightOver runs only after this clearing, so it sees
    /// the piece gone. Destroy comes last, and Unity removes the object at the end of the frame.
    /// </summary>
    public void DestroyChess()
    {//Destroying Chess 
        for(int i = 0; i < 6; i ++)
        {
            for(int x = 0; x < 6; x ++)
            {
                if(GameField.ArrayOfFigures[i,x] == this.gameObject)
                {
                    GameField.ArrayOfFigures[i, x] = null;
                    GameField.RoundChess[i, x] = 666;
                    GameField.RoundEnemy[i, x] = false;
                    GameField.RoundFriends[i, x] = false;


                    if (Enemy == true)
                    {
                        for(int y = 0; y < 10; y ++)
                        {
                            if(GameField.Enemies[y] == this)
                            {
                                GameField.Enemies[y] = null;
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (int y = 0; y < 10; y++)
                        {
                            if (GameField.Friends[y] == this)
                            {
                                GameField.Friends[y] = null;
                                break;
                            }
                        }
                    }


                    GameField.CheckIfFightOver();
                }
            }
        }

        Destroy(this.gameObject);
    }
    /// <summary>
    /// Resets stats to their Base_ values and zeroes the bonus-only stats before the flags are
    /// applied again. UpdateBonuses adds to HpRegen with +=, so calling it without this reset first
    /// would stack regen from an earlier pass. Hp is not touched here; UpdateBonuses refills it.
    /// </summary>
    public void NullifyBonuses()
    {//Preparing Stats for Bonus Recalculation
        AuqantBonus1 = false;
        AuqantBonus2 = false;
        AuqantBonus3 = false;

        AvianBonus1 = false;
        AvianBonus2 = false;
        AvianBonus3 = false;

        CatBonus1 = false;
        CatBonus2 = false;
        CatBonus3 = false;

        DogBonus1 = false;
        DogBonus2 = false;
        DogBonus3 = false;

        ElfBonus1 = false;
        ElfBonus2 = false;
        ElfBonus3 = false;

        DwarfBonus1 = false;
        DwarfBonus2 = false;
        DwarfBonus3 = false;

        HumanBonus1 = false;
        HumanBonus2 = false;
        HumanBonus3 = false;

        LizardBonus1 = false;
        LizardBonus2 = false;
        LizardBonus3 = false;

        OrcBonus1 = false;
        OrcBonus2 = false;
        OrcBonus3 = false;

        RatBonus1 = false;
        RatBonus2 = false;
        RatBonus3 = false;

        UndeadBonus1 = false;
        UndeadBonus2 = false;
        UndeadBonus3 = false;

        EntBonus1 = false;
        EntBonus2 = false;
        EntBonus3 = false;


        Damage = Base_Damage;
        Armor = Base_Armor;
        AttackTime = Base_AttackTime;
        MaxHp = Base_MaxHp;

        Evasion = 0;
        HpRegen = 0;
        Lifesteal = 0;
        BlockChance = 0;

        CriticalChance = 0;
        // A multiplier of 1 makes a crit deal normal damage until an Assassin tier sets a higher
        // one.
        CriticalStrike = 1f;

        InitiativeDelay = 0;
}
    /// <summary>
    /// Applies the bonus flags on top of the Base_ stats. Armor and damage changes are gathered in
    /// temporaries and combined at the end, and most other stats are assigned directly, so within a
    /// group the last true tier wins. Dwarf, Human, Rat, Undead and Worker tiers add up when
    /// several are set. The end refills Hp and reloads both timers, so each call leaves the piece
    /// at full health with fresh timers.
    /// </summary>
    public void UpdateBonuses()
    {
        int TempDamage = 0;
        int TempDamage_2 = 0;
        int TempDamage_3 = 0;
        int TempArmor = 0;

        // Avian: tier 1 applies only to ranged pieces and tier 2 to all; either sets a full second
        // of InitiativeDelay.
        if(AvianBonus1)
        {
            if(Ranged == true)
            {
                InitiativeDelay = 1;
            }

        }
        if(AvianBonus2)
        {
            InitiativeDelay = 1;
        }

        // Cat: tier 2 replaces tier 1. Base_Damage 45 gives +4 at 10% and +9 at 20% after
        // flooring.
        if(CatBonus1)
        {
            TempDamage_2 = Mathf.FloorToInt(Base_Damage * 0.1f);
        }
        if(CatBonus2)
        {
            TempDamage_2 = Mathf.FloorToInt(Base_Damage * 0.2f);
        }

        if(ElfBonus1)
        {
            if(Race == "Elf")
            {
 
                Evasion = 20;
            }
        }
        if(ElfBonus2)
        {
            if (Race == "Elf")
            {

                Evasion = 40;
            }
        }
        if(ElfBonus3)
        {
            if (Race == "Elf")
            {

                Evasion = 60;
            }
        }

        // Dwarf tiers add for Dwarves: both set give +15 armor and +20 regen.
        if(DwarfBonus1)
        {
            if (Race == "Dwarf")
            {

                TempArmor += 3;
                HpRegen += 8;
            }
        }
        if(DwarfBonus2)
        {
            if (Race == "Dwarf")
            {

                TempArmor += 12;
                HpRegen += 12;
            }
        }

        // Human tiers subtract and add up: with both set, Base_Damage 45 loses 4 + 9 = 13.
        if(HumanBonus1)
        {
            TempDamage_3 -= Mathf.FloorToInt(Base_Damage * 0.1f);
        }
        if(HumanBonus2)
        {
            TempDamage_3 -= Mathf.FloorToInt(Base_Damage * 0.2f);
        }
        
        // Lizard tier 1 applies only to Lizards and tier 2 to everyone; attack time 1.5 becomes
        // 1.05.
        if(LizardBonus1)
        {
            if(Race == "Lizard")
            {
                AttackTime = Base_AttackTime * 0.7f;
            }
        }
        if(LizardBonus2)
        {
            AttackTime = Base_AttackTime * 0.7f;
        }

        // Orc: MaxHp is assigned from Base_MaxHp, so tier 2 gives +450, not +650.
        if(OrcBonus1)
        {
            if (Race == "Orc")
            {
                MaxHp = Base_MaxHp + 200;
            }
        }
        if(OrcBonus2)
        {
            if (Race == "Orc")
            {
                MaxHp = Base_MaxHp + 450;
            }
        }

        // Rat tiers reduce armor and add up to -13; once Armor drops below 0, PhysResist goes
        // negative.
        if(RatBonus1)
        {
            TempArmor -= 5;
        }   
        if(RatBonus2)
        {
            TempArmor -= 8;
        }

        // Undead drain is taken from MaxHp after the Orc bonus: MaxHp 1000 with both tiers loses
        // 20 + 10 = 30 per regen tick.
        if(UndeadBonus1)
        {
            HpRegen -= Mathf.FloorToInt(MaxHp * 0.02f);
        }
        if(UndeadBonus2)
        {
            HpRegen -= Mathf.FloorToInt(MaxHp * 0.01f);
        }

        // Assassin crit tiers overwrite each other: tier 3 gives a 20 percent chance at 4x.
        if(AssasinBonus1)
        {
            if(Class == "Assasin")
            {
                CriticalChance = 10f;
                CriticalStrike = 2f;
            }
        }
        if(AssasinBonus2)
        { 
            if(Class == "Assasin")
            {
                CriticalChance = 15f;
                CriticalStrike = 3f;
            }
        }
        if(AssasinBonus3)
        {
            if(Class == "Assasin")
            {
                CriticalChance = 20f;
                CriticalStrike = 4f;
            }
        }
        
        // Hunter flat damage, 25 or 40, goes into TempDamage.
        if(HunterBonus1)
        {
            if(Class == "Hunter")
            {
                TempDamage = 25;
            }
        }
        if(HunterBonus2)
        {
            if (Class == "Hunter")
            {
                TempDamage = 40;
            }
        }
        
        // Knight block chance is 25, 45 or 65, and the last true tier wins.
        if(KnightBonus1)
        {
            if (Class == "Knight")
            {
                BlockChance = 25;
            }
        }
        if(KnightBonus2)
        {
            if (Class == "Knight")
            {
                BlockChance = 45;
            }
        }
        if(KnightBonus3)
        {
            if (Class == "Knight")
            {
                BlockChance = 65;
            }
        }

        // Warrior assigns TempArmor instead of adding, so for a Warrior with this bonus the Dwarf
        // and Rat armor changes above are replaced by 5 or 12.
        if(WarriorBonus1)
        {
            if (Class == "Warrior")
            {
                TempArmor = 5;
            }
        }
        if(WarriorBonus2)
        {
            if (Class == "Warrior")
            {
                TempArmor = 12;
            }
        }
        
        // Witch lifesteal applies to every piece, at 10 or 20 percent.
        if(WitchBonus1)
        {
            Lifesteal = 0.1f;
        }
        if(WitchBonus2)
        {
            Lifesteal = 0.2f;
        }

        if(WorkerBonus1)
        {
            if (Class == "Worker")
            {
                HpRegen += 5;
            }
        }
        if(WorkerBonus2)
        {
            if (Class == "Worker")
            {
                HpRegen += 10;
            }
        }

        


        // Fixed initiative delays, added after the Avian assignment: assassins +0.2 s and ranged
        // +0.1 s. Example: a ranged piece with Avian tier 1 ends at 1.1 seconds.
        if (Class == "Assasin")
        {
            InitiativeDelay += 0.2f;
        }

        if(Ranged == true)
        {
            InitiativeDelay += 0.1f;

        }

        // Example: AttackTime 1.5 with InitiativeDelay 1.1 puts the first attack 2.6 seconds into
        // the fight. The first move comes after 0.3 to 0.5 seconds plus the same delay.
        Armor = Base_Armor + TempArmor;
        TimerToAttack = AttackTime + InitiativeDelay;
        TimerToAction = 0.3f + Random.Range(0f, 0.2f) + InitiativeDelay;
        Hp = MaxHp;
        // Example: Base_Damage 45 with Cat tier 2 (+9) and Human tier 1 (-4) gives 50.
        Damage = Base_Damage + TempDamage + TempDamage_2+TempDamage_3;

    }
}
