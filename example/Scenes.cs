// The scene files' part: the objects of each scene, named and wired as its scripts expect. Sprites,
// sounds, textures and prefabs are blank placeholders.
using System;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder only creates objects with new GameObject; Host destroys the old scene first and
/// afterwards sends Awake, OnEnable and OnLevelWasLoaded to every object it finds.
/// </summary>
public static class Scenes
{
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "Splash":
                Splash();
                break;
            case "Title":
                Title();
                break;
            case "Level1":
                Level1();
                break;
            // An unknown name throws; IntroMovie never gets here, because Host swaps it for Level1
            // before calling Build.
            default:
                throw new ArgumentException("No scene named " + scene);
        }
    }

    private static void Splash()
    {
        // One object carries both splash scripts, and Host reaches it by the name Splash, as in
        // the input word click:Splash.
        var splash = new GameObject("Splash");
        splash.AddComponent<SplashMovieDirector>();
        splash.AddComponent<SplashClick>();
    }

    private static void Title()
    {
        // The MainCamera tag makes Host.Run call this object's scripts before all others in each
        // Start, Update and FixedUpdate pass.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        BlankSounds(camera.AddComponent<SoundFX>());
        BlankSounds(new GameObject("TitleSoundFx").AddComponent<TitleSoundFx>());
        // The name holds a space; Host.Send turns '_' into a space, so the input word
        // click:Santa_SkeletonAnimation reaches this object.
        var santa = new GameObject("Santa SkeletonAnimation");
        santa.AddComponent<SkeletonAnimation>();
        santa.AddComponent<TitleSantaSpine>();
        var play = new GameObject("Play");
        play.AddComponent<SpriteRenderer>();
        play.AddComponent<TitleMenuPlayButton>();
        play.AddComponent<SpriteButtonCursorSupport>().Active = true;
        new GameObject("Facebook").AddComponent<TitleMenuFacebookLinkButton>();
        new GameObject("TitleFacebook").AddComponent<TitleFacebook>();
        new GameObject("playerFacebookImage").AddComponent<SpriteRenderer>();
        var snowflake = new GameObject("Snowflake").AddComponent<SnowflakeManager>();
        snowflake.transform.position = new Vector3(2f, 6f, 0f);
        snowflake.fallSpeed = -0.5f;
        snowflake.startingY = 6f;
        snowflake.lowestY = -6f;
    }

    private static void Level1()
    {
        BlankSounds(new GameObject("Sfx").AddComponent<SoundFX>());

        // Host.Frame finds this object by the name SantaSprite every frame for the z and enter
        // words and for KeepGroundUnderRunners, so renaming it breaks all three.
        var santa = new GameObject("SantaSprite") { tag = "Santa" };
        santa.transform.position = new Vector3(0f, 6.259574f, 0f);
        santa.AddComponent<Rigidbody2D>();
        santa.AddComponent<PolygonCollider2D>();
        santa.AddComponent<SpriteRenderer>();
        var player = santa.AddComponent<PlayerControl>();
        // Offsets are local to the sleigh: front 1.5 ahead, rear 1.5 behind, both 1 below; the two
        // Ground colliders are moved onto these two contacts each frame.
        player.frontContact = Child("FrontContact", santa, 1.5f, -1f);
        player.rearContact = Child("RearContact", santa, -1.5f, -1f);
        player.headContact = Child("HeadContact", santa, 0f, 1.5f);
        player.SleighBrake = Child("SleighBrake", santa, 0f, 0.957f);
        player.SantaWeight = Child("SantaWeight", santa, 0f, 0f);
        player.SantaWeight.AddComponent<Rigidbody2D>();
        player.SantaWeight.AddComponent<HingeJoint2D>();
        player.indicator = new GameObject("Indicator");
        player.indicator.AddComponent<SpriteRenderer>();
        GameObject sleigh = Child("Sleigh", santa, 0f, -0.6f);
        sleigh.AddComponent<PolygonCollider2D>();
        sleigh.AddComponent<FrontSleighTrigger>().indicator = player.indicator;
        santa.AddComponent<SantaTrigger>().indicator = player.indicator;
        // Exactly two: KeepGroundUnderRunners moves the ground only when it finds exactly two
        // objects tagged Ground.
        for (int runner = 0; runner < 2; runner++)
        {
            new GameObject("Ground") { tag = "Ground" }.AddComponent<PolygonCollider2D>();
        }

        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        // ScreenToWorldPoint centres on this position: with orthographicSize 5 and a
        // 768-pixel-high screen, one pixel is 10/768 units, so a tap at (512, 384) maps to (0, 6).
        camera.transform.position = new Vector3(0f, 6f, -10f);
        camera.AddComponent<Camera>();
        // On the camera, TrickJudge runs before PlayerControl in each pass, because Host.Run sorts
        // MainCamera-tagged scripts first.
        var judge = camera.AddComponent<TrickJudge>();
        judge.player = santa;
        judge.Trick1 = TrickSign("Trick1");
        judge.Trick2 = TrickSign("Trick2");
        judge.Trick3 = TrickSign("Trick3");
        judge.Trick4 = TrickSign("Trick4");
        judge.Trick5 = TrickSign("Trick5");
        var terrainBuilder = camera.AddComponent<TerrainBuilder>();
        // Only public GameObject fields get an object, named after the field and tagged
        // GeneratedTerrain.
        foreach (FieldInfo field in typeof(TerrainBuilder).GetFields())
        {
            if (field.FieldType != typeof(GameObject))
            {
                continue;
            }
            // A prefab is an asset, not an object of the scene.
            var prefab = new GameObject(field.Name) { tag = "GeneratedTerrain" };
            UnityEngine.Object.Destroy(prefab);
            // The field is set after Destroy, so TerrainBuilder keeps the destroyed object as its
            // prefab.
            field.SetValue(terrainBuilder, prefab);
        }
        camera.AddComponent<CameraFollow>().focusObject = santa;
        new GameObject("Background");

        var stuckSanta = new GameObject("StuckSanta");
        stuckSanta.AddComponent<Animator>();
        // The stuck Santa starts with its renderer off; activeSanta and player.stuckSanta link the
        // two Santas both ways.
        stuckSanta.AddComponent<SpriteRenderer>().enabled = false;
        stuckSanta.AddComponent<StuckSanta>().activeSanta = santa;
        player.stuckSanta = stuckSanta;
        player.GameControls = new GameObject("GameControls");
        Child("TouchControls", player.GameControls, 0f, 0f);
        Child("AmazonControls", player.GameControls, 0f, 0f);

        player.gameSummaryCanvas = new GameObject("GameSummary").AddComponent<Canvas>();
        player.gameSummaryBackground = new GameObject("SummaryBackground").AddComponent<Image>();
        player.gameSummaryNextLevel = new Sprite { name = "NextLevelSummary" };
        player.gameSummaryGameOver = new Sprite { name = "GameOverSummary" };
        player.scoreText = new GameObject("ScoreText").AddComponent<Text>();
        player.distanceText = new GameObject("DistanceText").AddComponent<Text>();
        player.niceText = new GameObject("NiceText").AddComponent<Text>();
        player.naughtyText = new GameObject("NaughtyText").AddComponent<Text>();
        player.levelText = new GameObject("LevelText").AddComponent<Text>();
        var highlight = new GameObject("Highlight");
        player.nextLevelButton = SummaryButton("NextLevel", highlight, player.StartNextLevel);
        player.playButton = SummaryButton("PlayAgain", highlight, player.StartGame);
        player.menuButton = SummaryButton("Menu", highlight, player.DisplayTitle);
        // PlayAgain and Menu are each other's tab neighbours; NextLevel has none.
        player.playButton.RightTabObject = player.menuButton.gameObject;
        player.menuButton.LeftTabObject = player.playButton.gameObject;

        // The triggers stand on y 0 in this order along x: 300, 400, 500 and 900.
        Place<PresentTrigger>("Present", 300f);
        Place<BadHouseTrigger>("BadHouse", 400f);
        Place<ChimneyTrigger>("Chimney", 500f);
        Place<EndOfLevelTrigger>("EndOfLevel", 900f);
    }

    /// <summary>
    /// The parent is set before localPosition, so the offset is taken relative to the parent.
    /// </summary>
    private static GameObject Child(string name, GameObject parent, float x, float y)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(x, y, 0f);
        return child;
    }

    /// <summary>
    /// TrickJudge gets the outer object; the SpriteRenderer sits on a child with the same name.
    /// </summary>
    private static GameObject TrickSign(string name)
    {
        var sign = new GameObject(name);
        Child(name, sign, 0f, 0f).AddComponent<SpriteRenderer>();
        return sign;
    }

    /// <summary>
    /// Each button gets its own ButtonClickedEvent whose listener is the PlayerControl method
    /// passed in, such as StartGame for PlayAgain.
    /// </summary>
    private static CursorSupport SummaryButton(string name, GameObject highlight, Action onClick)
    {
        var button = new GameObject(name);
        button.AddComponent<Image>();
        var cursor = button.AddComponent<CanvasCursorSupport>();
        cursor.OnClick = new Button.ButtonClickedEvent();
        cursor.OnClick.AddListener(onClick);
        cursor.UseHighlight = true;
        cursor.Highlight = highlight;
        cursor.FocusColor = Color.red;
        cursor.BlurColor = new Color(1f, 1f, 1f);
        return cursor;
    }

    private static void Place<T>(string name, float x) where T : Component, new()
    {
        var trigger = new GameObject(name);
        trigger.transform.position = new Vector3(x, 0f, 0f);
        trigger.AddComponent<PolygonCollider2D>();
        trigger.AddComponent<T>();
    }

    /// <summary>
    /// A blank one-second clip for each sound the script has.
    /// </summary>
    private static void BlankSounds(MonoBehaviour script)
    {
        // GetFields with no flags returns public fields only, so private AudioClip fields stay
        // unset; a field named jump gets a one-second clip named jump.
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(script, new AudioClip { name = field.Name, length = 1f });
            }
        }
    }
}
