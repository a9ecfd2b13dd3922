/*
 * Checks single game rules: bonus thresholds, armor, block, evasion, crits, lifesteal, regen,
 * targeting, income, purchase limits, hero hp loss and the enemy line-up. Duel sets up one bought
 * piece and the round's enemy, with bonuses and armor cleared, so hits can be traced in whole
 * numbers. Floating reads the damage texts a hit leaves behind. Most tests set stats directly and
 * then wait a frame so values derived each frame catch up.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
    static string[] Floating() => UnityEngine.Object.FindObjectsOfType<ShowSomeDamage>().Select(s => s.Text.text).ToArray();

    /// <summary>A bought piece and the round's enemy, standing still between fights, with bonuses cleared.</summary>
    static (ChessLogic Friend, ChessLogic Enemy) Duel()
    {
        StartGame();
        ChessLogic friend = Buy(0);
        ChessLogic enemy = Assert.Single(Pieces(true));
        foreach (ChessLogic p in new[] { friend, enemy })
        {
            p.NullifyBonuses();
            p.Armor = 0;
        }
        // One frame lets per-frame values such as PhysResist follow the cleared armor.
        Host.Wait(Host.FrameTime);
        return (friend, enemy);
    }

    [Fact]
    public void BonusesCountEachHeroOnceAndNeedTheirThreshold()
    {
        StartGame();
        // Two copies of index 4 count only once, so the dwarf bonus waits for index 7.
        ChessLogic first = Buy(4);
        Buy(4);
        Assert.False(first.DwarfBonus1);
        Assert.Equal(0, first.HpRegen);
        Buy(7);
        Assert.True(first.DwarfBonus1);
        Assert.False(first.DwarfBonus2);

        ChessLogic enemy = Assert.Single(Pieces(true));
        Buy(8);
        Assert.True(enemy.AvianBonus1);
        Assert.False(first.AvianBonus1);
        // The enemy's avian bonus adds 1.1 initiative delay only when it is ranged.
        Assert.Equal(enemy.Ranged ? 1.1f : 0, enemy.InitiativeDelay, 3);
    }

    [Fact]
    public void ArmorBecomesAWholePercentThatCutsPhysicalDamage()
    {
        var (friend, _) = Duel();
        friend.Armor = 10;
        Host.Wait(Host.FrameTime);
        // Armor 10 gives 37 percent, so a 100 physical hit costs 63 and leaves no floating text.
        Assert.Equal(37, friend.PhysResist);
        int hp = friend.Hp;
        friend.GetDamage(100);
        Assert.Equal(hp - 63, friend.Hp);
        Assert.Empty(Floating());
    }

    [Fact]
    public void ABlockHalvesTheHitAndAnEvasionMissesIt()
    {
        var (friend, _) = Duel();
        friend.Armor = 10;
        friend.BlockChance = 100;
        Host.Wait(Host.FrameTime);
        int hp = friend.Hp;
        friend.GetDamage(100);
        // A block halves 63 to 31, rounded down. A 100 magic hit ignores armor, so blocked it
        // costs 50, for 81 in all.
        Assert.Equal(hp - 31, friend.Hp);
        friend.GetMagicDamage(100);
        Assert.Equal(hp - 81, friend.Hp);
        Assert.Equal(new[] { "Block", "Block" }, Floating());

        friend.Evasion = 100;
        friend.GetDamage(100);
        Assert.Equal(hp - 81, friend.Hp);
        // Evasion skips the hit and shows Miss, and the texts fade within a second.
        Assert.Contains("Miss", Floating());
        Host.Wait(1);
        Assert.Empty(Floating());
    }

    [Fact]
    public void ACritMultipliesTheDamageShowsItAndLifestealHealsBySent()
    {
        var (friend, enemy) = Duel();
        friend.Damage = 30;
        friend.CriticalChance = 100;
        friend.CriticalStrike = 4;
        friend.Lifesteal = 0.5f;
        friend.Target = enemy;
        int hp = enemy.Hp, own = friend.Hp;
        // Lifesteal heals at once by half of 30 × 4 = 120, that is 60. The enemy loses the 120
        // half a second later, shown in red.
        friend.PerformAttack();
        Assert.Equal(own + 60, friend.Hp);
        Assert.Equal(hp, enemy.Hp);
        Host.Wait(0.5f);
        Assert.Equal(hp - 120, enemy.Hp);
        Assert.Equal(new[] { "120" }, Floating());
        Assert.Equal(new Color(1, 0, 0), Find<ShowSomeDamage>().Text.color with { a = 1 });
    }

    [Fact]
    public void RegenTicksEverySecondInAFightAndStopsAtMaxHp()
    {
        StartGame();
        ChessLogic tinker = Buy(4);
        Buy(7);
        Fight();
        foreach (ChessLogic p in UnityEngine.Object.FindObjectsOfType<ChessLogic>())
            p.Evasion = 100;
        // 12 below max with 8 regen leaves 4 short after one second. The next tick stops at max
        // instead of overshooting.
        tinker.Hp = tinker.MaxHp - 12;
        Host.Wait(1);
        Assert.Equal(tinker.MaxHp - 4, tinker.Hp);
        Host.Wait(1);
        Assert.Equal(tinker.MaxHp, tinker.Hp);
    }

    [Fact]
    public void ARangedPieceAtTheEdgeLocksOntoTheNearestOfManyFoesInRangeTwo()
    {
        StartGame();
        ChessLogic archer = Buy(1);
        ChessLogic enemy = Assert.Single(Pieces(true));
        GamplayField field = Find<GamplayField>();
        archer.Coordinates = new Vector2(0, 2);
        // Seven cells are flagged as enemy, but only 0,0 holds a piece, and the archer at 0,2 must
        // lock onto it.
        foreach (var (x, y) in new[] { (0, 0), (0, 4), (1, 0), (1, 4), (2, 0), (2, 1), (2, 2) })
            field.RoundEnemy[x, y] = true;
        field.ArrayOfFigures[0, 0] = enemy.gameObject;
        archer.ChooseTarget();
        Assert.True(archer.Targeted);
        Assert.Equal(enemy, archer.Target);
    }

    [Fact]
    public void APieceThatRegenKillsTakesNoMoveAndLeavesNoCellTaken()
    {
        StartGame();
        ChessLogic grunt = Buy(0);
        Buy(1);
        GameObject body = grunt.gameObject;
        grunt.Hp = 1;
        grunt.HpRegen = -5;
        // 1 hp with -5 regen makes the grunt die as the fight starts, before it acts. Its cell is
        // freed, and only the archer's cell stays taken.
        grunt.TimerToAction = -1;
        Fight();
        GamplayField field = Find<GamplayField>();
        Assert.True(grunt == null);
        Assert.DoesNotContain(body, field.ArrayOfFigures.Cast<GameObject>());
        Assert.Equal(1, field.RoundFriends.Cast<bool>().Count(f => f));
    }

    [Fact]
    public void InterestIsOneGoldATenUpToFiveAndGoldStopsAtAHundred()
    {
        StartGame();
        ChessRounds rounds = Find<ChessRounds>();
        ChessGameplay gameplay = Find<ChessGameplay>();
        rounds.CurrentRound = 4;
        gameplay.Gold = 47;
        Host.Key(KeyCode.Space);
        Host.Wait(2.1f);
        // 47 gold gains 4 interest for four tens plus 5 more. 93 plus its income would pass 100,
        // so it stops at 100.
        Assert.Equal(47 + 4 + 5, gameplay.Gold);
        gameplay.Gold = 93;
        Host.Key(KeyCode.Space);
        Host.Wait(2.1f);
        Assert.Equal(100, gameplay.Gold);
    }

    [Fact]
    public void APurchaseIsRefusedWithTooLittleGoldOrAFullSide()
    {
        StartGame();
        ChessGameplay gameplay = Find<ChessGameplay>();
        ChessData data = Find<ChessData>();
        // One gold short: the purchase is refused, the slot stays open and gold is unchanged.
        gameplay.Gold = data.Cost[gameplay.ChessPack[0]] - 1;
        Host.Press("buy1");
        Assert.Empty(Pieces(false));
        Assert.True(gameplay.EnabledSlots[0]);
        Assert.Equal(data.Cost[gameplay.ChessPack[0]] - 1, gameplay.Gold);

        // Ten pieces fill the side, so an eleventh is refused even with 100 gold.
        for (int i = 0; i < 10; i++)
            Buy(i);
        gameplay.Gold = 100;
        Host.Press("buy2");
        Assert.Equal(10, Pieces(false).Length);
        Assert.Equal(100, gameplay.Gold);
        Assert.True(gameplay.EnabledSlots[1]);
    }

    [Fact]
    public void ALostFightCostsAnHpAPieceLeftAndStrikesTheHeroOnce()
    {
        StartGame();
        // Round 3 brings three enemies. With no player pieces the fight is lost at once, costing 3
        // hp and no gold, and three projectiles fly at the hero. A second CheckIfFightOver must
        // not charge again.
        Find<ChessRounds>().CurrentRound = 2;
        Host.Key(KeyCode.Space);
        Host.Wait(3);
        ChessGameplay gameplay = Find<ChessGameplay>();
        int hp = gameplay.Hp, gold = gameplay.Gold;
        Assert.Equal(3, Pieces(true).Length);
        Assert.True(Host.Press("fight"));
        Host.Wait(1.1f);
        Assert.Equal(hp - 3, gameplay.Hp);
        Assert.Equal(gold, gameplay.Gold);
        Assert.Equal("- 3", Shown("T_HpLoss"));
        Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<ProjectileToHero>().Length);
        Find<GamplayField>().CheckIfFightOver();
        Assert.Equal(hp - 3, gameplay.Hp);
        Host.Wait(1);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<ProjectileToHero>());
    }

    [Fact]
    public void TheEnemyLineUpGrowsWithTheRoundUpToTenAndRisesInTier()
    {
        StartGame();
        ChessRounds rounds = Find<ChessRounds>();
        // Setting the round one below each target and pressing Space gives rounds 10, 11 and 21.
        // Each has ten enemies, of tier 1, 2 and 3, in columns 3 to 5.
        foreach (var (round, count, tier) in new[] { (10, 10, 1), (11, 10, 2), (21, 10, 3) })
        {
            rounds.CurrentRound = round - 1;
            Host.Key(KeyCode.Space);
            Host.Wait(2.1f);
            ChessLogic[] enemies = Pieces(true);
            Assert.Equal(count, enemies.Length);
            Assert.All(enemies, e => Assert.Equal(tier, e.Tier));
            Assert.All(enemies, e => Assert.InRange(e.Coordinates.x, 3, 5));
        }
    }
}
