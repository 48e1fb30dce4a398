// The three scenes as the Unity editor holds them: the objects, their scripts and the fields the
// inspector sets. Program.cs and the tests both load them through the build list.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Cast looks each name up as a public field of PlayerCharList, so every entry must match one;
    /// a missing name makes GetField return null and SetValue then throws.
    /// </summary>
    public static readonly string[] Animals =
    {
        "Cat", "Cow", "Elephant", "Orangutan", "Turtle", "Sloth", "Koala", "Goat",
        "Monkey", "Panda", "Rabbit", "Sheep", "Pig", "RedFox", "Raccoon", "Dog"
    };

    /// <summary>Panels, buttons and models whose being shown the host prints.</summary>
    public static readonly List<GameObject> Watched = new List<GameObject>();

    /// <summary>Build order: 0 Intro, 1 MainScene_1, 2 GameStart.</summary>
    public static void Register()
    {
        // AddScene replaces by name, so calling Register twice keeps three entries and the same
        // indices.
        Engine.AddScene("Intro", Intro);
        Engine.AddScene("MainScene_1", MainScene);
        Engine.AddScene("GameStart", GameStart);
    }

    /// <summary>
    /// Without a name the object is named after the type, so Add&lt;GuideMgr&gt;() makes an object
    /// called "GuideMgr".
    /// </summary>
    static T Add<T>(string name = null) where T : Component => new GameObject(name ?? typeof(T).Name).AddComponent<T>();

    /// <summary>
    /// The names given here are the ones Program's shownOn checks and its shown list print, so
    /// renaming one breaks that button's check.
    /// </summary>
    static GameObject Watch(string name, bool shown)
    {
        var go = new GameObject(name);
        go.SetActive(shown);
        Watched.Add(go);
        return go;
    }

    static void Intro()
    {
        // Each build clears the list first, so it holds only the scene being built.
        Watched.Clear();
        Add<IntroFade>();
        AudioSource jump = Add<AudioSource>("JumpSound");
        jump.clip = new AudioClip("Jump");
        jump.gameObject.AddComponent<JumpSound>();
    }

    static void MainScene()
    {
        Watched.Clear();
        Add<StartSaveMgr>();
        Add<PlayerData>();
        Add<MainMenuScreen>();
        // The quit dialog starts hidden; the host's "yes" only works once Quit shows it.
        Add<MainMenu>().QuitMenuUI = Watch("QuitMenuUI", false);
        CharacterSelection shop = Add<CharacterSelection>();
        // The menu's models get no dressing, so they have no colliders or movement script.
        shop.PlayerCList = Cast(Add<PlayerCharList>(), null);
        shop.ShopUi = Watch("ShopUi", false);
        MainMenuText labels = Add<MainMenuText>();
        labels.AcornLabel = Add<Text>("AcornLabel");
        labels.MaxScoreLabel = Add<Text>("MaxScoreLabel");
        labels.PlayerPrice = Add<Text>("PlayerPrice");
        Add<GuideMgr>();
        Sound();
        Add<UnityMainAds>().AdsRewordUi = Watch("AdsRewordUi", false);
        Add<GPGSManager>();
    }

    static void GameStart()
    {
        Watched.Clear();
        Add<PlayerData>();
        Add<PlayerMgr>();
        Add<GameSaveMgr>();
        Sound();
        Add<GuideMgr>();
        TextUpdate hud = Add<TextUpdate>();
        hud.ScoreLabel = Add<Text>("ScoreLabel");
        hud.AcornLabel = Add<Text>("AcornLabel");
        hud.MaxScoreLabel = Add<Text>("MaxScoreLabel");
        hud.ResultScoreLabel = Add<Text>("ResultScoreLabel");
        hud.NextEnemyCount = Add<Text>("NextEnemyCount");
        hud.GameStage = Add<Text>("GameStage");
        hud.AdsCount = Add<Text>("AdsCount");
        Add<PauseMenu>().pauseMenuUI = Watch("PauseMenuUI", false);
        // The same three button objects go to both GameMgr and UnityAds, so one script showing or
        // hiding a button changes what the other sees.
        GameObject suicide = Watch("SuicideButton", true), pause = Watch("PauseButton", true), ads = Watch("AdsButton", true);
        GameMgr game = Add<GameMgr>();
        game.SuicideButton = suicide;
        game.PauseButton = pause;
        game.AdsButton = ads;
        game.GuideMenu = Watch("GuideMenu", false);
        game.Gameover = Watch("Gameover", false);
        UnityAds video = Add<UnityAds>();
        video.SuicideButton = suicide;
        video.PauseButton = pause;
        video.AdsButton = ads;
        // FeverTime sits on the same object as the FeverBar slider, with its text hidden at start.
        Add<Slider>("FeverBar").gameObject.AddComponent<FeverTime>().FeverText = Watch("FeverText", false);

        TileManager board = Add<TileManager>();
        board.TileCubeList = new List<GameObject>(25);
        // Integer division lays the 25 tiles in a 5 by 5 grid: tile 7 is at (1, 0, 2), tile 12 at
        // the centre (2, 0, 2).
        for (int i = 0; i < 25; i++) board.TileCubeList.Add(Box("Tile " + i, "Untagged", new Vector3(i / 5, 0, i % 5)).gameObject);
        // Twenty walls at height 1 ring the board one unit outside it, on x -1 and 5 and on z -1
        // and 5; the four corner cells stay open.
        for (int k = 0; k < 5; k++)
        {
            Box("Wall", "Wall", new Vector3(-1, 1, k));
            Box("Wall", "Wall", new Vector3(5, 1, k));
            Box("Wall", "Wall", new Vector3(k, 1, -1));
            Box("Wall", "Wall", new Vector3(k, 1, 5));
        }
        // In play every animal is tagged Player, placed above centre tile 12 at (2, 1, 2) and
        // given a collider, Rigidbody, Animator and PlayerMove, while staying hidden until shown.
        Cast(Add<PlayerCharList>(), animal =>
        {
            animal.tag = "Player";
            animal.transform.position = new Vector3(2, 1, 2);
            animal.AddComponent<BoxCollider>();
            animal.AddComponent<Rigidbody>();
            animal.AddComponent<Animator>();
            animal.AddComponent<PlayerMove>();
        });

        // Each NotUsing list holds ready-made inactive objects (25 black blocks, 40 score cubes,
        // 10 enemies, 10 egg blocks); the Using lists start empty.
        PrefebMgr pools = Add<PrefebMgr>();
        pools.NotUsingBlackCubeLi = Pool(25, k => Box("BBlock", "BBlock", default).gameObject);
        pools.NotUsingScoreCubeLi = Pool(40, k =>
        {
            // Score cubes are triggers, so they are passed through rather than blocking, and each
            // is worth 100 score and 10 acorns.
            BoxCollider cube = Box("SBlock", "SBlock", default);
            cube.isTrigger = true;
            ScoreCube score = cube.gameObject.AddComponent<ScoreCube>();
            score.ScoreSet = 100;
            score.AcornSet = 10;
            return cube.gameObject;
        });
        pools.NotUsingEnemyLi = Pool(10, k =>
        {
            // The index makes names like "Enemy (3)"; the trigger sphere of radius 0.6 sits 0.5
            // up, reaching just past half a tile.
            var enemy = new GameObject("Enemy (" + k + ")") { tag = "Enemy" };
            SphereCollider reach = enemy.AddComponent<SphereCollider>();
            reach.isTrigger = true;
            reach.center = new Vector3(0, 0.5f, 0);
            reach.radius = 0.6f;
            enemy.AddComponent<Animator>();
            enemy.AddComponent<Rigidbody>();
            return enemy;
        });
        pools.NotUsingEnemyBlockLi = Pool(10, k =>
        {
            GameObject egg = Box("EBlock", "EBlock", default).gameObject;
            egg.AddComponent<EBlock>();
            return egg;
        });
        pools.UsingBlackCubeLi = new List<GameObject>();
        pools.UsingScoreCubeLi = new List<GameObject>();
        pools.UsingEnemyLi = new List<GameObject>();
        pools.UsingEnemyBlockLi = new List<GameObject>();
    }

    static void Sound()
    {
        // Effects and music are two sources on the same object; only EatSound gets a clip here.
        SoundManeger sound = Add<SoundManeger>();
        sound.efxSource = sound.gameObject.AddComponent<AudioSource>();
        sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
        sound.EatSound = new AudioClip("Eat");
    }

    /// <summary>The 16 hidden animals in slot order, set into PlayerCharList's fields and chaList.</summary>
    static List<GameObject> Cast(PlayerCharList list, Action<GameObject> dress)
    {
        // Each animal appends one CharacterData to chaList, so a list starting empty ends with 16
        // entries in Animals order.
        var models = new List<GameObject>();
        foreach (string animal in Animals)
        {
            GameObject model = Watch(animal, false);
            dress?.Invoke(model);
            typeof(PlayerCharList).GetField(animal).SetValue(list, model);
            list.chaList.Add(new CharacterData());
            models.Add(model);
        }
        return models;
    }

    static BoxCollider Box(string name, string tag, Vector3 position)
    {
        // The tag is set in the initializer, before the position and collider.
        var go = new GameObject(name) { tag = tag };
        go.transform.position = position;
        return go.AddComponent<BoxCollider>();
    }

    /// <summary>
    /// Objects are deactivated inside the scene build, so the Wake run after the build skips them
    /// and their scripts get no Awake at load.
    /// </summary>
    static List<GameObject> Pool(int count, Func<int, GameObject> make)
    {
        var pool = new List<GameObject>();
        for (int k = 0; k < count; k++)
        {
            GameObject go = make(k);
            go.SetActive(false);
            pool.Add(go);
        }
        return pool;
    }
}
