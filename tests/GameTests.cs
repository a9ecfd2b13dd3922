/*
 * End-to-end checks of the chess game scene, built on the Play base. Each test starts a game and
 * drives it through Host key presses, button presses, cell clicks and simulated waits. It then
 * reads ChessRounds, ChessGameplay and ChessLogic state and the on-screen text. Buy writes a
 * catalogue index into the first shop slot and adds exactly its cost to gold, so purchases do not
 * depend on the random offer. Wait lengths are chosen to pass the banners and timers between shop
 * and fight, so changing them changes what each assertion sees.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
    [Fact]
    public void RoundsBeginByThemselvesPayIncomeAndEndOnSpace()
    {
        StartGame();
        ChessRounds rounds = Find<ChessRounds>();
        ChessGameplay gameplay = Find<ChessGameplay>();
        // Round 1 opens without any input, with 4 gold, 1 exp and a single enemy piece already
        // placed.
        Assert.Equal(1, rounds.CurrentRound);
        Assert.Equal(4, gameplay.Gold);
        Assert.Equal(1, gameplay.Exp);
        Assert.Single(Pieces(true));
        Assert.Equal("4$", Shown("Gold"));

        // Starting from 30 gold, the test expects 35 once round 2 pays out, a second after its
        // banner.
        gameplay.Gold = 30;
        Host.Key(KeyCode.Space);
        Host.Wait(2.1f);
        Assert.Equal(2, rounds.CurrentRound);
        Assert.Equal("Round 2", Shown("Banner"));
        Host.Wait(1);
        Assert.Equal(35, gameplay.Gold);
        Assert.Equal("35$", Shown("Gold"));
        // Round 2 brings a second enemy piece.
        Assert.Equal(2, Pieces(true).Length);

        // With both sides at zero hp, ending the round shows the loser and winner titles together.
        // The begin banner still reads Round 2, so no third round starts.
        gameplay.Hp = 0;
        Find<ChessEnemyAI>().Hp = 0;
        Host.Key(KeyCode.Space);
        Host.Wait(2.1f);
        Assert.Equal("You lost the game", Shown("LooserTitle"));
        Assert.Equal("You won the game", Shown("WinnerTitle"));
        Assert.Equal("Round 2", Find<ShowBegins>().ThisText.text);
    }

    [Fact]
    public void TheFightTimerEndsTheRound()
    {
        StartGame();
        Buy(0);
        Fight();
        // Full evasion on every piece keeps deaths from ending the fight, so only the timer can
        // end it.
        foreach (ChessLogic p in UnityEngine.Object.FindObjectsOfType<ChessLogic>())
            p.Evasion = 100;
        Host.Wait(30);
        // Thirty seconds in, the timer shows 29. Thirty-one more seconds end the fight, and two
        // more reach round 2.
        Assert.Equal("29", Shown("Timer"));
        Host.Wait(31);
        Assert.False(Find<ChessRounds>().FightProcessing);
        Host.Wait(2);
        Assert.Equal(2, Find<ChessRounds>().CurrentRound);

        // Space ends the fight, or the one its banner starts, and that timer does not end the next round.
        Fight();
        Host.Key(KeyCode.Space);
        // 62 seconds is longer than one fight timer. Reaching round 3 rather than 4 shows the
        // ended fight's timer did not end another round.
        Host.Wait(62);
        Assert.Equal(3, Find<ChessRounds>().CurrentRound);
        Assert.True(Host.Press("fight"));
        // This time Space is pressed while the fight's banner is up. After 64 seconds it is round
        // 4.
        Host.Key(KeyCode.Space);
        Host.Wait(64);
        Assert.Equal(4, Find<ChessRounds>().CurrentRound);
    }

    [Fact]
    public void StartButtonClosesTheWelcomeAndNextButtonTheResults()
    {
        Host.Open();
        // Fight in the menu loads the game scene. The welcome popup stays for 3.5 seconds until
        // start is pressed.
        Host.Press("fight");
        Host.Wait(3.5f);
        Assert.NotNull(Shown("WelcomeTitle"));
        Assert.True(Host.Press("start"));
        Assert.Null(Shown("WelcomeTitle"));
        Assert.Equal("4$", Shown("Gold"));

        // With no pieces bought, the fight is lost at once: 1.1 seconds after Fight the result
        // reads Loose!
        Assert.True(Host.Press("fight"));
        Host.Wait(1.1f);
        Assert.Equal("Loose!", Shown("T_WinLoose"));
        Host.Wait(3);
        // next hides the result and brings the shop back.
        Assert.True(Host.Press("next"));
        Assert.Null(Shown("T_WinLoose"));
        Assert.NotNull(Shown("Gold"));
    }

    [Fact]
    public void BuyingPaysPlacesThePieceTakesItFromThePoolAndClosesTheSlot()
    {
        StartGame();
        ChessGameplay gameplay = Find<ChessGameplay>();
        ChessData data = Find<ChessData>();
        // Slot 3 holds a random catalogue index, so cost, name and pool count are read through
        // that index rather than fixed.
        int index = gameplay.ChessPack[2];
        gameplay.Gold = 10;
        Assert.True(Host.Press("buy3"));
        Assert.Equal(10 - data.Cost[index], gameplay.Gold);
        ChessLogic piece = Assert.Single(Pieces(false));
        Assert.Equal(data.Name[index], piece.GetComponent<ChessBase>().Name);
        // The first bought piece lands on cell 0,0.
        Assert.Equal(new Vector2(0, 0), piece.Coordinates);
        // One piece taken leaves 9 of that hero in the pool.
        Assert.Equal(9, gameplay.ChessPool[index]);
        Assert.False(gameplay.EnabledSlots[2]);
        Assert.Null(Shown("Slot 3"));
        // A closed slot refuses a second purchase and leaves gold unchanged.
        Assert.False(Host.Press("buy3"));
        Assert.Equal(10 - data.Cost[index], gameplay.Gold);
    }

    [Fact]
    public void RefreshCostsTwoGoldAndLockKeepsTheOfferThroughTheNextRound()
    {
        StartGame();
        ChessGameplay gameplay = Find<ChessGameplay>();
        // 3 gold covers one refresh at 2. The second press, at 1 gold, must change neither gold
        // nor the offer.
        gameplay.Gold = 3;
        int[] offer = gameplay.ChessPack.ToArray();
        Assert.True(Host.Press("refresh"));
        Assert.Equal(1, gameplay.Gold);
        Assert.NotEqual(offer, gameplay.ChessPack);
        offer = gameplay.ChessPack.ToArray();
        Host.Press("refresh");
        Assert.Equal(1, gameplay.Gold);
        Assert.Equal(offer, gameplay.ChessPack);

        // Lock keeps the offer through one round change. Pressing lock again lets the next round
        // redraw it.
        Assert.True(Host.Press("lock"));
        Host.Key(KeyCode.Space);
        Host.Wait(3);
        Assert.Equal(offer, gameplay.ChessPack);
        Host.Press("lock");
        Host.Key(KeyCode.Space);
        Host.Wait(3);
        Assert.NotEqual(offer, gameplay.ChessPack);
    }

    [Fact]
    public void BonusesGoToTheSideThatTheRaceCountsFor()
    {
        StartGame();
        // Indices 4 and 7 together reach the dwarf threshold: the tinker's armor is 3 + 3 and the
        // warden has 8 regen. The enemy, on the other side, gets nothing.
        ChessLogic tinker = Buy(4);
        ChessLogic warden = Buy(7);
        Assert.True(tinker.DwarfBonus1);
        Assert.Equal(3 + 3, tinker.Armor);
        Assert.Equal(8, warden.HpRegen);
        ChessLogic enemy = Assert.Single(Pieces(true));
        Assert.False(enemy.DwarfBonus1);

        // Indices 3 and 9 turn on the enemy's undead bonus. It gives negative regen of 2 percent
        // of max hp, rounded down: 500 max hp gives -10. The player's tinker is not affected.
        Buy(3);
        Buy(9);
        Assert.True(enemy.UndeadBonus1);
        Assert.Equal(-Mathf.FloorToInt(enemy.MaxHp * 0.02f), enemy.HpRegen);
        Assert.False(tinker.UndeadBonus1);

        // Index 33 raises the grunt's max hp from 700 to 900.
        ChessLogic grunt = Buy(0);
        Buy(33);
        Assert.Equal(700 + 200, grunt.MaxHp);
    }

    [Fact]
    public void AFightRunsToItsEndAndTheNextRoundPutsThePlayersSideBack()
    {
        StartGame();
        Find<ChessEnemyAI>().Hp = 10;
        ChessLogic grunt = Buy(0);
        Buy(1);
        Fight();
        // Shop gold is hidden during the fight.
        Assert.Null(Shown("Gold"));
        Host.Wait(0.5f);
        Assert.NotEqual(new Vector2(0, 0), grunt.Coordinates);
        // Polls for at most 30 seconds in half-second steps, until the fight stops.
        for (int i = 0; i < 60 && Find<ChessRounds>().FightProcessing; i++)
            Host.Wait(0.5f);
        Assert.Equal("Victory!", Shown("T_WinLoose"));
        // Player pieces with FightPhaze false set the hp loss: the enemy loses one hp per piece,
        // shown as "- n".
        int left = Pieces(false).Count(p => p.FightPhaze == false);
        Assert.Equal("- " + left, Shown("T_HpLoss"));
        Assert.Equal(10 - left, Find<ChessEnemyAI>().Hp);

        Host.Wait(2.1f);
        // 2.1 seconds later, the bought pieces are restored in y order. The grunt is back on cell
        // 0,0 and its grid position, every piece is at full hp and out of fight phase, and a
        // second enemy piece has arrived.
        ChessLogic[] side = Pieces(false).OrderBy(p => p.Coordinates.y).ToArray();
        Assert.Equal(new[] { "Grunt", "Archer" }, side.Select(p => p.GetComponent<ChessBase>().Name));
        Assert.Equal(new Vector2(0, 0), side[0].Coordinates);
        Assert.Equal(Find<FieldData>().Grids[0, 0].position, side[0].transform.position);
        Assert.All(side, p => Assert.Equal(p.MaxHp, p.Hp));
        Assert.All(side, p => Assert.False(p.FightPhaze));
        Assert.Equal(2, Pieces(true).Length);
        Host.Wait(1);
        Assert.NotNull(Shown("Gold"));
    }

    [Fact]
    public void ShadowFiendHitsEveryEnemyAndRazorThoseInItsRingFiveSecondsIn()
    {
        StartGame();
        Buy(9);
        ChessLogic razor = Buy(6);
        Fight();
        ChessLogic enemy = Assert.Single(Pieces(true));
        // Full evasion on the enemy stops normal attacks, so only skill damage lowers its hp.
        enemy.Evasion = 100;
        // At 4.8 seconds neither skill has fired. By 5.0 seconds both have, with the ring centred
        // on the razor.
        Host.Wait(4.8f);
        Assert.Null(Find<SfSkillLogic>());
        Assert.Equal(enemy.MaxHp, enemy.Hp);
        Host.Wait(0.2f);
        RazorSkill ring = Find<RazorSkill>();
        Assert.NotNull(Find<SfSkillLogic>());
        Assert.Equal(razor.transform.position, ring.transform.position);
        // A distance under 3.5 cells decides whether the ring's 100 damage adds to the shadow
        // fiend's 100.
        bool inRing = Vector2.Distance(razor.Coordinates, enemy.Coordinates) < 3.5f;
        Host.Wait(4);
        Assert.Equal(enemy.MaxHp - (inRing ? 200 : 100), enemy.Hp);
    }

    [Fact]
    public void ClickingAPieceShowsItsCard()
    {
        StartGame();
        Buy(5);
        Buy(10);
        // Cell 0,0 holds the first bought piece, index 5, and clicking it opens its card.
        Assert.True(Host.Click(0, 0));
        Assert.Equal("Prowler", Shown("T_Name"));
        Assert.Equal("Cat", Shown("T_Race"));
        Assert.Equal("Assasin", Shown("T_Class"));
        Assert.StartsWith("Gives Assasins", Shown("T_ClassText"));
        Assert.Equal("Skills soon!", Shown("T_AbilityText"));
        ChessPopVidget card = Find<ChessPopVidget>();
        Assert.Equal("Class 0", card.ArrayOfEffectPics[0].sprite.name);
        Assert.Equal("Empty", card.ArrayOfEffectPics[1].sprite.name);
        Assert.Equal("Tier 0", card.TierPic.sprite.name);
        // Clicking an empty cell returns false.
        Assert.False(Host.Click(2, 2));
    }

    [Fact]
    public void PlayersButtonListsFiveOpponents()
    {
        StartGame();
        Assert.True(Host.Press("players"));
        Assert.Equal("Rookie770", Shown("T_Name 0"));
        Assert.Equal("Rookie774", Shown("T_Name 4"));
        Assert.StartsWith("Level ", Shown("T_Level 2"));
        PlayersVidget list = Find<PlayersVidget>();
        Assert.All(list.Pic10, p => Assert.NotNull(p.sprite));
        Assert.All(list.Tier1, p => Assert.StartsWith("Tier ", p.sprite.name));
    }

    [Fact]
    public void HealthBarsFollowTheirPiecesAndShowTheirHp()
    {
        StartGame();
        ChessLogic grunt = Buy(0);
        Fight();
        // Waits up to 10 seconds for the grunt's first hit, then one more frame so the bar
        // updates.
        for (int i = 0; i < 40 && grunt.Hp == grunt.MaxHp; i++)
            Host.Wait(0.25f);
        Host.Wait(Host.FrameTime);
        OpeningCrate bar = grunt.MyHp;
        Assert.True(grunt.Hp < grunt.MaxHp);
        // Fill follows the hp fraction to 2 decimals: for example, 350 of 700 gives 0.5.
        Assert.Equal((float)grunt.Hp / grunt.MaxHp, bar.Fill.fillAmount, 2);
        Assert.Equal(grunt.transform.position + bar.Offset, bar.transform.position);
        grunt.DestroyChess();
        Host.Wait(0.1f);
        // Unity's overloaded == treats a destroyed object as null, so this shows the bar was
        // destroyed with its piece.
        Assert.True(bar == null);
    }

    [Fact]
    public void ThreeCopiesMergeIntoTheNextTierAndTwoDruidsWhileTheirBonusHolds()
    {
        StartGame();
        // Three archers (index 1), with a grunt bought between them, merge into one tier 2 archer.
        // It sits on the first archer's cell with twice 450 hp and twice 55 damage.
        Buy(1);
        Buy(1);
        Buy(0);
        Buy(1);
        ChessLogic archer = Pieces(false).Single(p => p.ChessID == 1);
        Assert.Equal(2, archer.Tier);
        Assert.Equal(new Vector2(0, 0), archer.Coordinates);
        Assert.Equal((2 * 450, 2 * 55), (archer.MaxHp, archer.Damage));
        Assert.Equal(2, Pieces(false).Length);
        Host.Click(0, 0);
        // Card tier sprites are numbered one below Tier.
        Assert.Equal("Tier 1", Find<ChessPopVidget>().TierPic.sprite.name);
        // Six more archers make two more tier 2 copies, and the three tier 2 archers then merge
        // into tier 3.
        for (int i = 0; i < 6; i++)
            Buy(1);
        Assert.Equal(3, Pieces(false).Single(p => p.ChessID == 1).Tier);

        // With index 11 present, two copies of index 18 are enough to merge.
        Buy(11);
        Buy(18);
        Buy(18);
        Assert.Equal(2, Pieces(false).Single(p => p.ChessID == 18).Tier);
    }
}
