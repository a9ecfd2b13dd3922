// The two scenes as Unity's scene files would hold them: objects, components, inspector values
// and prefabs, with blank placeholder art. Scene 0 is the menu, scene 1 the game.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Makes a new object with a RectTransform and parents it with SetParent(parent, false), so x
    /// and y become the anchored position inside the parent. A null parent leaves it at the root.
    /// Host.OnScreen counts an anchored x or y of 900 or more in size, on the object or any parent,
    /// as hidden. So panels made here at 9999, -900 or -1000 start off screen, and so do all their
    /// children.
    /// </summary>
    static RectTransform Panel(string name, Transform parent, float x = 0, float y = 0)
    {
        var rt = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
        rt.SetParent(parent, false);
        rt.anchoredPosition = new Vector2(x, y);
        return rt;
    }

    /// <summary>
    /// The new() constraint lets the component type be named freely. The component's object takes
    /// the panel's name, which is what Host.Show prints for texts.
    /// </summary>
    static T Add<T>(string name, Transform parent, float x = 0, float y = 0) where T : Component, new() =>
        Panel(name, parent, x, y).gameObject.AddComponent<T>();

    /// <summary>
    /// The text defaults to empty, and Host.Show skips empty texts, so such a text stays out of the
    /// printout until something fills it.
    /// </summary>
    static TextMeshProUGUI Text(string name, Transform parent, string text = "")
    {
        TextMeshProUGUI t = Add<TextMeshProUGUI>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>
    /// Names run from "prefix 0" to "prefix count-1". For example, Sprites("Tier", 3) gives "Tier
    /// 0", "Tier 1" and "Tier 2".
    /// </summary>
    static Sprite[] Sprites(string prefix, int count) => Enumerable.Range(0, count).Select(i => new Sprite(prefix + " " + i)).ToArray();

    /// <summary>Fills a widget's text and image fields (arrays get count entries) with new children.</summary>
    static void Wire(Component widget, Transform parent, int count)
    {
        // Type.GetFields() with no flags returns public fields only. Just the four exact types
        // below are filled, and any other field must be set by the caller, as card.Data is. Each
        // child is named after its field, and array entries are named "field i". A count of 0
        // gives empty arrays.
        foreach (var f in widget.GetType().GetFields())
        {
            if (f.FieldType == typeof(TextMeshProUGUI))
                f.SetValue(widget, Text(f.Name, parent));
            else if (f.FieldType == typeof(Image))
                f.SetValue(widget, Add<Image>(f.Name, parent));
            else if (f.FieldType == typeof(TextMeshProUGUI[]))
                f.SetValue(widget, Enumerable.Range(0, count).Select(i => Text(f.Name + " " + i, parent)).ToArray());
            else if (f.FieldType == typeof(Image[]))
                f.SetValue(widget, Enumerable.Range(0, count).Select(i => Add<Image>(f.Name + " " + i, parent)).ToArray());
        }
    }

    /// <summary>
    /// Gives six panels, "Weapon 0" to "Weapon 5", each holding a text child named "Weapon" that
    /// reads "Weapon i". It returns the panels, reached through each text's parent, not the texts.
    /// </summary>
    static GameObject[] Weapons(Transform parent) =>
        Enumerable.Range(0, 6).Select(i => Text("Weapon", Panel("Weapon " + i, parent), "Weapon " + i).transform.parent.gameObject).ToArray();

    public static void Menu()
    {
        // Emptying the button table first means only the buttons registered below can be pressed.
        // Button() overwrites by name, so "fight" here and in Board never clash within one scene.
        Host.ClearButtons();
        RectTransform canvas = Panel("Canvas", null);
        MenuData menu = new GameObject("Menu").AddComponent<MenuData>();
        menu.SweetsT = Text("Sweets", canvas);
        menu.SkeletonWrapper = Panel("Skeleton", canvas);
        menu.HeroWrapper = Panel("HeroWrapper", canvas);
        menu.LogoWrapper = Panel("Logo", canvas);
        menu.DiscordWrapper = Panel("Discord", canvas);
        // The shop wrapper starts at x -1000, so every weapon button inside it fails Host.OnScreen
        // and takes no press until the wrapper is moved on screen.
        menu.ShopWrapper = Panel("ShopWrapper", canvas, -1000, 0);
        menu.HeroModel = Panel("HeroModel", menu.HeroWrapper);
        menu.Weapons = Weapons(menu.HeroModel);
        menu.ShopSpr = new Sprite("Shop");
        menu.BackSpr = new Sprite("Back");
        menu.ShopBtn = Add<Image>("ShopBtn", canvas);
        // Weapon i costs costs[i], so weapon 0 costs 0 and weapon 5 costs 80.
        int[] costs = { 0, 10, 20, 30, 50, 80 };
        menu.BuyWeaponArray = new BuyWeapon[6];
        for (int i = 0; i < 6; i++)
        {
            BuyWeapon b = menu.BuyWeaponArray[i] = Add<BuyWeapon>("BuyWeapon " + i, menu.ShopWrapper);
            b.Index = i;
            b.Cost = costs[i];
            b.MenuDat = menu;
            b.StateT = Text("Weapon " + i + " state", b.transform);
            // b is declared inside the loop, so each lambda captures its own BuyWeapon. Calling
            // DownState then UpState plays a full tap, and it is UpState that equips or buys.
            Host.Button("weapon" + i, b, () => { b.DownState(); b.UpState(); });
        }
        // The shop button calls ShopSwitch directly, with no down and up step. The fight button is
        // a bare panel whose object only serves the on-screen check.
        Host.Button("shop", menu.ShopBtn, menu.ShopSwitch);
        Host.Button("fight", Panel("FightBtn", canvas), menu.GoToFight);

        BtnShowAd ad = Add<BtnShowAd>("AdBtn", canvas);
        ad.gameId = "0000000";
        ad.MenuDat = menu;
        Host.Button("ad", ad, () => { ad.DownState(); ad.UpState(); });

        // Host.Show reports the playing state of every AudioSource, which in this scene means this
        // music object.
        GameObject music = new GameObject("Music", typeof(AudioSource), typeof(AudioMusicController));
        MuteUnmuteBtn mute = Add<MuteUnmuteBtn>("MuteBtn", canvas);
        mute.Pic = mute.gameObject.AddComponent<Image>();
        mute.Mute = new Sprite("Mute");
        mute.Unmute = new Sprite("Unmute");
        mute.Music = music.GetComponent<AudioSource>();
        // The mute button's pair is DownState followed by UpStateState, as MuteUnmuteBtn names
        // them.
        Host.Button("mute", mute, () => { mute.DownState(); mute.UpStateState(); });
    }

    // The hero catalogue, one row a hero: name, race, class, ranged, health, damage, cost,
    // attack time, armor, magic resist.
    static readonly (string, string, string, bool, int, int, int, float, int, int)[] Heroes =
    {
        ("Grunt", "Orc", "Warrior", false, 700, 50, 1, 1.2f, 5, 0),
        ("Archer", "Elf", "Hunter", true, 450, 55, 1, 1.3f, 1, 0),
        ("Squire", "Human", "Knight", false, 650, 45, 1, 1.2f, 6, 0),
        ("Hexer", "Undead", "Witch", true, 500, 50, 2, 1.4f, 1, 10),
        ("Tinker", "Dwarf", "Worker", true, 550, 50, 2, 1.3f, 3, 0),
        ("Prowler", "Cat", "Assasin", false, 500, 60, 2, 1.0f, 2, 0),
        ("Razor", "Lizard", "Mage", true, 550, 55, 3, 1.4f, 2, 10),
        ("Warden", "Dwarf", "Knight", false, 800, 45, 3, 1.3f, 8, 0),
        ("Scout", "Avian", "Hunter", true, 450, 55, 3, 1.2f, 1, 0),
        ("Shadow Fiend", "Undead", "Mage", true, 500, 60, 4, 1.4f, 1, 10),
        ("Stalker", "Rat", "Assasin", false, 550, 65, 4, 1.1f, 2, 0),
        ("Brute", "Ent", "Druid", false, 900, 60, 5, 1.5f, 4, 0),
        ("Wanderer", "Neutral", "Neutral", false, 600, 50, 5, 1.2f, 3, 0),
        ("Tidecaller", "Aquant", "Mage", true, 500, 55, 2, 1.4f, 1, 10),
        ("Reefguard", "Aquant", "Knight", false, 750, 45, 3, 1.3f, 7, 0),
        ("Skyhawk", "Avian", "Witch", true, 450, 50, 2, 1.3f, 1, 10),
        ("Pouncer", "Cat", "Warrior", false, 600, 55, 1, 1.1f, 4, 0),
        ("Whisker", "Cat", "Druid", false, 650, 50, 3, 1.3f, 3, 0),
        ("Leafsinger", "Elf", "Druid", false, 600, 50, 1, 1.3f, 2, 0),
        ("Moonblade", "Elf", "Warrior", false, 600, 55, 2, 1.1f, 3, 0),
        ("Starweaver", "Elf", "Mage", true, 450, 55, 3, 1.4f, 1, 10),
        ("Thornwitch", "Elf", "Witch", true, 450, 50, 4, 1.4f, 1, 10),
        ("Dawnrunner", "Elf", "Assasin", false, 500, 60, 5, 1.0f, 2, 0),
        ("Stonecutter", "Dwarf", "Worker", true, 600, 45, 1, 1.3f, 4, 0),
        ("Ironbeard", "Dwarf", "Warrior", false, 750, 50, 4, 1.2f, 7, 0),
        ("Footman", "Human", "Knight", false, 650, 45, 1, 1.2f, 6, 0),
        ("Crossbowman", "Human", "Hunter", true, 450, 55, 2, 1.3f, 1, 0),
        ("Mason", "Human", "Worker", true, 550, 45, 2, 1.3f, 3, 0),
        ("Hedge Witch", "Human", "Witch", true, 500, 50, 3, 1.4f, 1, 10),
        ("Spellwright", "Human", "Mage", true, 500, 60, 5, 1.4f, 1, 10),
        ("Scalebiter", "Lizard", "Warrior", false, 650, 55, 1, 1.2f, 4, 0),
        ("Swamp Seer", "Lizard", "Druid", false, 600, 50, 2, 1.3f, 2, 10),
        ("Coldblood", "Lizard", "Witch", true, 500, 50, 4, 1.4f, 1, 10),
        ("Brawler", "Orc", "Warrior", false, 750, 50, 2, 1.3f, 5, 0),
        ("Bonecrusher", "Orc", "Druid", false, 800, 55, 3, 1.4f, 4, 0),
        ("War Caller", "Orc", "Mage", true, 550, 55, 4, 1.4f, 2, 10),
        ("Gnawer", "Rat", "Worker", true, 500, 50, 1, 1.2f, 2, 0),
        ("Plaguecaster", "Rat", "Witch", true, 450, 55, 3, 1.4f, 1, 10),
        ("Sewer Knight", "Rat", "Knight", false, 700, 45, 4, 1.3f, 6, 0),
        ("Gravewalker", "Undead", "Druid", false, 650, 50, 2, 1.3f, 3, 10),
        ("Mossback", "Ent", "Druid", false, 900, 55, 5, 1.5f, 4, 0),
    };

    /// <summary>
    /// Turns the hero rows into parallel arrays, so index i in every array describes Heroes[i]. For
    /// example, index 0 is Grunt with Cost 1 and Health 700. FieldData.PlaceChess reads Name[index]
    /// and ChessGameplay reads Cost[ChessPack[slot]] through these same indices.
    /// </summary>
    static void Catalogue(ChessData data)
    {
        int n = Heroes.Length;
        data.Name = Heroes.Select(h => h.Item1).ToArray();
        data.Race1 = Heroes.Select(h => h.Item2).ToArray();
        data.Class1 = Heroes.Select(h => h.Item3).ToArray();
        data.Ranged = Heroes.Select(h => h.Item4).ToArray();
        data.Health = Heroes.Select(h => h.Item5).ToArray();
        data.Damage = Heroes.Select(h => h.Item6).ToArray();
        data.Cost = Heroes.Select(h => h.Item7).ToArray();
        data.AttackSpeed = Heroes.Select(h => h.Item8).ToArray();
        data.Armor = Heroes.Select(h => h.Item9).ToArray();
        data.MagicResist = Heroes.Select(h => h.Item10).ToArray();
        // ManaGain is all zeros, and the text and concrete sprite arrays hold n null entries.
        data.ManaGain = new int[n];
        data.Sprite = data.Name.Select(h => new Sprite(h)).ToArray();
        data.Abilities = data.Name.Select(h => new Sprite(h + " ability")).ToArray();
        data.RaceText = new string[n];
        data.ClassText = new string[n];
        data.SkillText = new string[n];
        data.ConcreteRace = new Sprite[n];
        data.ConcreteClass = new Sprite[n];
        // The race and class pictures are separate lists, 13 and 9 long, and their lengths are not
        // taken from the table.
        data.Races_pics = Sprites("Race", 13);
        data.Classses_pics = Sprites("Class", 9);
    }

    /// <summary>
    /// Each piece prefab carries a SpriteRenderer, ChessBase and ChessLogic. HeroSprite points at
    /// its own renderer, and MissBlock is given the object passed in. What EngineHost.Prefab
    /// returns is what the creator stores.
    /// </summary>
    static GameObject Piece(string name, GameObject missBlock)
    {
        var piece = new GameObject(name, typeof(SpriteRenderer), typeof(ChessBase), typeof(ChessLogic));
        piece.GetComponent<ChessBase>().HeroSprite = piece.GetComponent<SpriteRenderer>();
        piece.GetComponent<ChessLogic>().MissBlock = missBlock;
        return EngineHost.Prefab(piece);
    }

    /// <summary>
    /// The bar sits at the root with Fill and Hit images and an upward offset of 0.8. Host.Show
    /// prints each piece's MyHp.Fill.fillAmount.
    /// </summary>
    static GameObject HpBar(string name)
    {
        OpeningCrate bar = Add<OpeningCrate>(name, null);
        bar.Fill = Add<Image>("Fill", bar.transform);
        bar.HitFill = Add<Image>("Hit", bar.transform);
        bar.Offset = new Vector3(0, 0.8f, 0);
        return EngineHost.Prefab(bar.gameObject);
    }

    /// <summary>
    /// T must declare a public field named Parts. Otherwise GetField returns null and SetValue
    /// throws a NullReferenceException. The method returns the component on the object it built.
    /// </summary>
    static T Shot<T>(string name) where T : Component, new()
    {
        var shot = new GameObject(name, typeof(MeshRenderer));
        var parts = new GameObject("Particles", typeof(ParticleSystem));
        parts.transform.parent = shot.transform;
        T logic = shot.AddComponent<T>();
        typeof(T).GetField("Parts").SetValue(logic, parts.GetComponent<ParticleSystem>());
        EngineHost.Prefab(shot);
        return logic;
    }

    public static void Board()
    {
        Host.ClearButtons();
        RectTransform canvas = Panel("Canvas", null);
        var game = new GameObject("Game");
        // Every game component shares the Game object because ChessGameplay and FieldData fetch
        // ChessData, ChessCreator and BonusesController with GetComponent on their own object.
        ChessData data = game.AddComponent<ChessData>();
        Catalogue(data);
        FieldData field = game.AddComponent<FieldData>();
        ChessCreator creator = game.AddComponent<ChessCreator>();
        SkillsSpawner skills = game.AddComponent<SkillsSpawner>();
        BonusesController bonuses = game.AddComponent<BonusesController>();
        ChessGameplay gameplay = game.AddComponent<ChessGameplay>();
        ChessRounds rounds = game.AddComponent<ChessRounds>();
        ChessGUI gui = game.AddComponent<ChessGUI>();
        GamplayField fight = game.AddComponent<GamplayField>();

        Transform board = new GameObject("Board").transform;
        // FieldData.Start builds Grids from Cells, so Cells has to be filled during this build,
        // before that Start runs.
        field.Cells = new Transform[36];
        for (int i = 0; i < 36; i++)
        {
            // Cell i is row i / 6 and column i % 6, placed at x = column and z = row. For example,
            // i = 14 gives "Cell 2 2" at (2, 0, 2). This matches FieldData.Start's Grids[i, j] =
            // Cells[i * 6 + j].
            field.Cells[i] = new GameObject("Cell " + i / 6 + " " + i % 6).transform;
            field.Cells[i].parent = board;
            field.Cells[i].position = new Vector3(i % 6, 0, i / 6);
        }
        bonuses.Field = field;
        bonuses.Data = data;
        gameplay.Field = field;
        gameplay.Gold = 3;
        gameplay.Hp = 20;
        // Ten copies of every catalogue hero. The length follows Name, so FormPack's indices stay
        // within the catalogue.
        gameplay.ChessPool = Enumerable.Repeat(10, data.Name.Length).ToArray();
        ChessEnemyAI enemy = new GameObject("Enemy").AddComponent<ChessEnemyAI>();
        enemy.Hp = 20;
        // ChessEnemyAI reads ChessData through FieldDat.GetComponent, which works because field
        // and data share the Game object.
        enemy.FieldDat = field;
        Transform hero = new GameObject("PlayerHero").transform;
        // x 2.5 is halfway across columns 0 to 5, and z -2 lies in front of row 0, the player's
        // side.
        hero.position = new Vector3(2.5f, 0, -2);
        EquipmentInGame equipment = Add<EquipmentInGame>("Equipment", hero);
        equipment.Weapons = Weapons(equipment.transform);

        // This one floating text prefab serves as the projectile's crit number and as every
        // piece's MissBlock.
        ShowSomeDamage floating = new GameObject("FloatingText", typeof(TextMeshProUGUI)).AddComponent<ShowSomeDamage>();
        floating.Text = floating.GetComponent<TextMeshProUGUI>();
        EngineHost.Prefab(floating.gameObject);
        ChessProjectile projectile = Shot<ChessProjectile>("Projectile");
        projectile.CritNum = floating.gameObject;
        // There are three tier prefabs for each side. FieldData.PlaceChess goes through
        // CreateChess or CreateEnemy with the tier.
        creator.Tier1 = Piece("Hero I", floating.gameObject);
        creator.Tier2 = Piece("Hero II", floating.gameObject);
        creator.Tier3 = Piece("Hero III", floating.gameObject);
        creator.EnemyTier1 = Piece("Enemy I", floating.gameObject);
        creator.EnemyTier2 = Piece("Enemy II", floating.gameObject);
        creator.EnemyTier3 = Piece("Enemy III", floating.gameObject);
        creator.FriendlyHp = HpBar("FriendlyHp");
        creator.EnemyHp = HpBar("EnemyHp");
        creator.ChessWrapper = new GameObject("Pieces").transform;
        creator.HpWrapper = Panel("HpBars", canvas);
        creator.Canv = canvas;
        creator.GameField = fight;
        creator.Projectile = projectile.gameObject;
        var sf = new GameObject("ShadowFiendSkill").AddComponent<SfSkillLogic>();
        var razor = new GameObject("RazorSkill", typeof(LineRenderer)).AddComponent<RazorSkill>();
        razor.segments = 36;
        razor.parts = new GameObject("Particles", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        razor.parts.transform.parent = razor.transform;
        // The skill prefabs are ordered Shadow Fiend first, then Razor.
        skills.SkillsArray = new[] { EngineHost.Prefab(sf.gameObject), EngineHost.Prefab(razor.gameObject) };
        skills.Gameplay = fight;
        fight.FieldDat = field;
        fight.Rounds = rounds;
        fight.Gameplay = gameplay;
        fight.EnemyAI = enemy;
        fight.HeroProjectile = Shot<ProjectileToHero>("HeroProjectile").gameObject;
        fight.Hero = hero;

        // The welcome panel starts at 0, 0, so the start button inside it is pressable as soon as
        // the scene is built.
        RectTransform welcome = Panel("Welcome", canvas);
        Text("WelcomeTitle", welcome, "Welcome! Buy heroes, place them and win the fights.");
        StartGameBtn start = Add<StartGameBtn>("StartBtn", welcome);
        start.WelcomePop = welcome;
        start.GUI = gui;
        Host.Button("start", start, () => { start.DownState(); start.UpState(); });

        // Results start hidden at y 9999. NextBtn is its child, so "next" takes no press until the
        // results panel is moved to the screen.
        ResultsVidget results = Add<ResultsVidget>("Results", canvas, 0, 9999);
        Wire(results, results.transform, 0);
        fight.Results = results;
        StartNextRoundBtn next = Add<StartNextRoundBtn>("NextBtn", results.transform);
        next.ResultsPop = results.GetComponent<RectTransform>();
        next.GUI = gui;
        Host.Button("next", next, () => { next.DownState(); next.UpState(); });

        // The shop starts hidden and is the only entry in gui.Controls. So ShowAll, and only while
        // AllowControls is true, is what brings it and its buy, refresh, lock and fight buttons on
        // screen.
        MainPopVidget shop = Add<MainPopVidget>("Shop", canvas, 0, 9999);
        shop.Gameplay = gameplay;
        shop.Data = data;
        shop.Cards = new GameObject[5];
        shop.Pics = new Image[5];
        shop.T_Names = new TextMeshProUGUI[5];
        shop.T_Costs = new TextMeshProUGUI[5];
        for (int i = 0; i < 5; i++)
        {
            RectTransform slot = Panel("Card " + (i + 1), shop.transform);
            shop.Cards[i] = slot.gameObject;
            shop.Pics[i] = Add<Image>("Picture", slot);
            shop.T_Names[i] = Text("Slot " + (i + 1), slot);
            shop.T_Costs[i] = Text("Cost " + (i + 1), slot);
            BtnBuyChess buy = Add<BtnBuyChess>("BuyBtn", slot);
            buy.Gameplay = gameplay;
            buy.MainPop = shop;
            buy.BtnIndex = i;
            // Names are 1-based while BtnIndex is 0-based. For example, "press buy3" reaches
            // BtnIndex 2 and thus ChessPack[2].
            Host.Button("buy" + (i + 1), buy, () => { buy.DownState(); buy.UpState(); });
        }
        shop.T_Gold = Text("Gold", shop.transform);
        shop.T_Hp = Text("Hp", shop.transform);
        shop.T_Exp = Text("Exp", shop.transform);
        RefreshBtn refresh = Add<RefreshBtn>("RefreshBtn", shop.transform);
        refresh.Gameplay = gameplay;
        refresh.MainPop = shop;
        Host.Button("refresh", refresh, () => { refresh.DownState(); refresh.UpState(); });
        LockChessBtn lockBtn = Add<LockChessBtn>("LockBtn", shop.transform);
        Host.Button("lock", lockBtn, () => { lockBtn.DownState(); lockBtn.UpState(); });

        ShowBegins banner = Add<ShowBegins>("Banner", canvas);
        banner.ThisText = banner.gameObject.AddComponent<TextMeshProUGUI>();
        banner.Rounds = rounds;
        // This "fight" is a new entry, since ClearButtons ran at the start of Board. It calls
        // BeginningOfFight directly, and it shows only while the shop is on screen.
        Host.Button("fight", Panel("FightBtn", shop.transform), banner.BeginningOfFight);

        // Array fields on the card get 20 entries each. Host.Click fills the card with FormVidget
        // and then moves it to 0, 0.
        ChessPopVidget card = Add<ChessPopVidget>("ChessCard", canvas, 0, 9999);
        Wire(card, card.transform, 20);
        card.EmptySprite = new Sprite("Empty");
        card.MiniBow = new Sprite("Bow");
        card.MiniSword = new Sprite("Sword");
        card.TierSprites = Sprites("Tier", 3);
        card.Data = data;

        PlayersVidget players = Add<PlayersVidget>("PlayersList", canvas, 0, 9999);
        Wire(players, players.transform, 5);
        players.Players = new GameObject("Players").AddComponent<ChessPlayers>();
        players.Data = data;
        players.Tiers = Sprites("Tier", 3);
        // Extra sits at x -900, which OnScreen counts as hidden, so the players button takes no
        // press until ChessRounds, which holds Extra, moves it.
        RectTransform extra = Panel("Extra", canvas, -900, 0);
        // The press first fills the list and then moves it to 0, 0. Closing it is left to
        // ChessGUI.CloseAll, which sends both popups back to y 9999.
        Host.Button("players", Panel("PlayersBtn", extra), () =>
        {
            players.FormVidget();
            players.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        });

        RectTransform looser = Panel("LooserPop", canvas, 0, 9999);
        Text("LooserTitle", looser, "You lost the game");
        RectTransform winner = Panel("WinnerPop", canvas, 0, 9999);
        Text("WinnerTitle", winner, "You won the game");
        gui.Controls = new[] { shop.GetComponent<RectTransform>() };
        gui.Popups = new[] { card.GetComponent<RectTransform>(), players.GetComponent<RectTransform>() };
        gui.LooserPop = looser;
        gui.WinnerPop = winner;

        rounds.Enemy = enemy;
        rounds.MainPop = shop;
        rounds.Gameplay = gameplay;
        rounds.GUI = gui;
        rounds.Extra = extra;
        rounds.Show = banner;
        rounds.GameField = fight;
        rounds.FieldDat = field;
        rounds.TimerT = Text("Timer", canvas);
        // The timer starts at x -900, so Host.Show leaves it out until it is moved on screen.
        rounds.TimerT.GetComponent<RectTransform>().anchoredPosition = new Vector2(-900, 0);
        rounds.LockBtn = lockBtn;
    }
}
