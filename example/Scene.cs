/*
 * Builds the game's whole scene in code on top of a fresh engine state, so a host can call Load
 * and then run frames. Engine.Load goes first because it empties the engine's object lists, prefs
 * and clock. Every later object is created through the small factories at the bottom (Make,
 * Prefab, WithSprite, Faller, Ui, Label, Art, Clip). Objects passed through Prefab are taken out
 * of the scene and serve only as templates. The four game ships form one list shared by the order,
 * game-over and shop scripts. The camera object carries many of the managers, which reach the UI
 * objects through the fields set here.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the editor's scene holds, built in code: the objects the scripts look up or use, wired as
/// their names say. No art: sprites, clips and prefabs are plain named placeholders.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Colours and Lanes are index-aligned. Entry i gives ship i its colour-based names and its x
    /// position, so both arrays must keep four entries to match the loop of four.
    /// </summary>
    static readonly string[] Colours = { "Magenta", "Red", "Green", "Yellow" };
    /// <summary>
    /// Lane gaps are about 1.25 to 1.31. A ship box (0.8 wide) and a ring box (1.2 wide) touch only
    /// when their x distance is under (0.8 + 1.2) / 2 = 1.0, so a ring never touches a ship in a
    /// neighbouring lane.
    /// </summary>
    static readonly float[] Lanes = { -1.9161f, -0.66189f, 0.62814f, 1.9361f };

    public static void Load(string prefsPath, int width = 1080, int height = 2340)
    {
        Engine.Load(prefsPath, width, height);

        // Tagged MainCamera so that Camera.main finds it once its Camera component is added below.
        // Its start position doubles as the main-menu position.
        GameObject camera = Make("MainCamera", new Vector3(0, -12, -10), "MainCamera");
        GameObject assetSpawn = Make("Assetspawn", new Vector3(0, 7, 0));
        GameObject world = Make("WorldCupScript", Vector3.zero);
        world.AddComponent<WorldCupEvent>().GoalTime = true;
        WithSprite(Make("Ball", new Vector3(0, 6, 0)), "Ball").AddComponent<BallMouv>().Speed = 2;

        // The four game ships wait far below their lanes; the lobby ships circle in the main menu.
        GameObject indicator = Prefab(WithSprite(Make("StarIndicator", Vector3.zero), "PlusOne"));
        indicator.AddComponent<Starindicator>();
        List<GameObject> ships = new List<GameObject>(), lobby = new List<GameObject>();
        for (int i = 0; i < 4; i++)
        {
            GameObject ship = WithSprite(Make("Fuze" + Colours[i], new Vector3(Lanes[i], -21.79f, -0.008673f), "Fuze"), null);
            FuzeMouv mouv = ship.AddComponent<FuzeMouv>();
            mouv.ShipPosition = i;
            mouv.MoveSpeed = 5;
            mouv.amount = 0.01f;
            FuzeCollision collision = ship.AddComponent<FuzeCollision>();
            collision.RingName = "Ring" + Colours[i];
            // These are the Star prefab names made below plus "(Clone)", the suffix that
            // instantiated copies carry in Unity.
            collision.StarName = "Star" + Colours[i] + "(Clone)";
            collision.GameOver = camera;
            collision.StarIndicator = indicator;
            collision.Pop = Clip("Pop", 0.3f);
            collision.StarUp = Clip("StarUp", 0.5f);
            // Triggers fire when |dx| < (0.8 + other width) / 2 and |dy| < (0.8 + other height) /
            // 2. Against a ring that means dx under 1.0 and dy under 0.55.
            ship.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 1);
            ship.AddComponent<AudioSource>();
            GameObject trail = WithSprite(Make("Trail" + Colours[i], ship.transform.position), "Trail");
            // Parenting makes the trail move with its ship. Engine.All then visits the trail right
            // after the ship, since it walks children after their parents.
            trail.transform.SetParent(ship.transform);
            ship.AddComponent<ParticleManager>().particle = trail;
            ships.Add(ship);

            GameObject lobbyShip = WithSprite(Make("Lobby" + Colours[i], new Vector3(Lanes[i], -12, 0)), null);
            FuzeRotation rotation = lobbyShip.AddComponent<FuzeRotation>();
            rotation.Rotspeed = 20;
            // Delta is i·π/2, which gives about 0, 1.571, 3.142 and 4.712 for the four lobby
            // ships.
            rotation.Delta = i * Mathf.PI / 2;
            lobby.Add(lobbyShip);
        }

        // The rings and star coins that fall in the ships' lanes, one of each per ship colour.
        ObstaclesSpawn obstacles = assetSpawn.AddComponent<ObstaclesSpawn>();
        // Disabled, so Engine.Frame skips its Start and Update until another script turns it on.
        obstacles.enabled = false;
        obstacles.RingAsset = Colours.Select(c => Faller("Ring" + c, "Ring" + c, new Vector3(1.2f, 0.3f, 1))).ToList();
        // Star coins are tagged Fuze, the same tag as the ships, and use the Fuze sprite. Their
        // boxes are 0.5 wide, so a ship touches one only within an x distance of (0.8 + 0.5) / 2 =
        // 0.65.
        obstacles.StarCoinAsset = Colours.Select(c => Faller("Star" + c, "Fuze", new Vector3(0.5f, 0.5f, 1))).ToList();
        obstacles.GlobalObstaclePos = Lanes.ToList();
        obstacles.SecondObstaclePos = new[] { -1.32f, 0f, 1.32f }.ToList();
        obstacles.UI_Warp = Ui("UI_Warp", "Warp", false);
        BGspawn decor = assetSpawn.AddComponent<BGspawn>();
        decor.DecorAsset = Enumerable.Range(0, 3).Select(i =>
        {
            GameObject asset = Prefab(WithSprite(Make("Decor" + i, new Vector3(0, 7, 1)), "Decor" + i));
            // Decor i falls at speed 3 + i, which is 3, 4 and 5 for the three assets.
            asset.AddComponent<BGMovements>().Speed = 3 + i;
            return asset;
        }).ToList();
        // Each of these three lists has three entries, as many as DecorAsset.
        decor.RandStart = new[] { 1f, 2f, 3f }.ToList();
        decor.RandEnd = new[] { 2f, 4f, 6f }.ToList();
        decor.TimeLeft = new[] { 1f, 2f, 3f }.ToList();
        decor.Globalspeed = 0.6f;

        // The camera: main menu below, the game at y 0, the shop and settings to either side.
        camera.AddComponent<Camera>();
        CameraMovement movement = camera.AddComponent<CameraMovement>();
        // Copied from the camera's start, (0, -12, -10), so the camera begins at the main-menu
        // spot, level with the lobby ships at y -12.
        movement.MainMenuPos = camera.transform.position;
        movement.Menu1Pos = new Vector3(0, 0, -10);
        movement.Menu2Pos = new Vector3(12, -12, -10);
        movement.SettingsPos = new Vector3(-12, -12, -10);
        // The tutorial's script updates before the one that starts the ships and spawning.
        Tutorial tutorial = camera.AddComponent<Tutorial>();
        // Engine.Frame calls an object's scripts in the order they were added, which is what puts
        // Tutorial ahead of OrderManage.
        OrderManage order = camera.AddComponent<OrderManage>();
        order.Ships = ships;
        order.ShipOrder = new List<int>();
        // The same ships list object goes to OrderManage, GameOverManager and the shop, so a
        // change made through one is seen by all three.
        camera.AddComponent<GameOverManager>().Ships = ships;
        UIManager ui = camera.AddComponent<UIManager>();
        // With a 1.5 s clip, AudioSource.isPlaying stays true for 90 frames after Play at the
        // default 60 frames per second.
        camera.AddComponent<AudioSource>().clip = Clip("GameOver", 1.5f);
        camera.AddComponent<FPS>();

        ui.UI_Score = Label("UI_Score", "0", false);
        ui.UI_Restart = Ui("UI_Restart", "Restart");
        ui.UI_LeaderBoardScore = Ui("UI_LeaderBoardScore", "LeaderBoard");
        ui.UI_Share = Ui("UI_Share", "Share");
        ui.UI_BoardImage = Ui("UI_BoardImage", "Board");
        ui.UI_StarCoinsMenu = Label("UI_StarCoinsMenu", "000");
        ui.UI_StarCoinsScore = Label("UI_StarCoinsScore", "000");
        ui.UI_StarVideo = Ui("UI_StarVideo", "StarVideo");
        ui.UI_SelectorPanel = Ui("UI_SelectorPanel", "SelectorPanel");
        ui.UI_UpPanel = Ui("UI_UpPanel", "UpPanel");
        // One Text object is shared by UIManager and Tutorial.
        ui.UI_TutorialText = tutorial.UI_TutorialText = Label("UI_TutorialText", "Tap To Switch");
        tutorial.UI_SecondTutorialline = Ui("UI_SecondTutorialline", "TutorialLine", false);
        tutorial.AssetSpawn = assetSpawn;
        ui.UI_RightSettings = Ui("UI_RightSettings", "RightSettings");
        ui.UI_HapticSettings = Ui("UI_HapticSettings", null);
        ui.UI_AudioSettings = Ui("UI_AudioSettings", null);
        ui.AdsManage = Make("AdsManager", Vector3.zero);
        ui.AdsManage.AddComponent<AdsManager>();

        // SettingsManager sits on the haptic settings object, so Engine.Frame runs it only while
        // that object and its parents are active.
        SettingsManager settings = ui.UI_HapticSettings.AddComponent<SettingsManager>();
        settings.AudioManage = Make("AudioManager", Vector3.zero);
        settings.AudioManage.AddComponent<AudioSource>();
        settings.UI_AudioSettings = ui.UI_AudioSettings;
        settings.UI_MusicSettings = Ui("UI_MusicSettings", null);
        // Under UI_RightSettings, the music setting is inactive in the hierarchy whenever that
        // panel is inactive.
        settings.UI_MusicSettings.transform.SetParent(ui.UI_RightSettings.transform);
        (settings.HapticActive, settings.HapticNotActive) = (Art("HapticOn"), Art("HapticOff"));
        (settings.SoundActive, settings.SoundNotActive) = (Art("SoundOn"), Art("SoundOff"));
        (settings.MusicActive, settings.MusicNotActive) = (Art("MusicOn"), Art("MusicOff"));

        // The skin shop: 18 buttons in the selector panel; 10-13 unlock by best score, 14-17 are the
        // world-cup skins; skin 0 is owned.
        CostumiserManager shop = Make("CostumiserManager", Vector3.zero).AddComponent<CostumiserManager>();
        // There is one price per skin, 18 in all. The list length sets how many buttons, sprite
        // lists and ownership flags the shop gets.
        int[] prices = { 0, 10, 20, 30, 40, 50, 60, 70, 80, 90, 10, 20, 30, 50, 0, 0, 0, 0 };
        shop.ButtonList = prices.Select((price, i) =>
        {
            GameObject button = Ui("Skin" + i, null);
            button.transform.SetParent(ui.UI_SelectorPanel.transform);
            Label("Skin" + i + "Price", price.ToString()).transform.SetParent(button.transform);
            Ui("Skin" + i + "Lock", "Lock").transform.SetParent(button.transform);
            Ui("Skin" + i + "Owned", "Owned").transform.SetParent(button.transform);
            return button;
        }).ToList();
        shop.FuzePrice = prices.ToList();
        // Only skin 0 starts owned: the flag is true at index 0 and false at the other 17.
        shop.BoughtFuze = prices.Select((_, i) => i == 0).ToList();
        shop.FuzeGame = ships;
        shop.FuzeMain = lobby;
        shop.FuzeSpriteMagenta = prices.Select((_, i) => Art("Magenta" + i)).ToList();
        shop.FuzeSpriteRed = prices.Select((_, i) => Art("Red" + i)).ToList();
        shop.FuzeSpriteGreen = prices.Select((_, i) => Art("Green" + i)).ToList();
        shop.FuzeSpriteYellow = prices.Select((_, i) => Art("Yellow" + i)).ToList();
        shop.ButtonBackG = new[] { Art("ButtonLocked"), Art("ButtonOwned"), Art("ButtonWorldCup") }.ToList();
        shop.ButtonSelected = new[] { Art("ButtonSelected") }.ToList();

        Make("AndSharing", Vector3.zero).AddComponent<AndSharing>();
        Make("FaceBookPage", Vector3.zero).AddComponent<FaceBookPage>();
        Make("LeaderBoard", Vector3.zero).AddComponent<LeaderBoard>().iOS_LeaderboardID = "BestScore";
        GameObject title = Ui("UI_Title", "Title");
        ((RectTransform)title.transform).anchoredPosition = new Vector2(0, 800);
        title.AddComponent<UIMouv>();
        Ui("UI_Orbit", "Orbit").AddComponent<UIRotation>().Rotspeed = 30;
        WithSprite(Make("TestRing", new Vector3(0, 20, 0)), "TestRing").AddComponent<TestRing>();
    }

    static GameObject Make(string name, Vector3 position, string tag = "Untagged")
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.position = position;
        return g;
    }

    /// <summary>
    /// Engine.MakePrefab takes the object out of the scene's roots, so Engine.Frame never sends it
    /// messages or tests its colliders. It serves only as a template.
    /// </summary>
    static GameObject Prefab(GameObject g)
    {
        Engine.MakePrefab(g);
        return g;
    }

    static GameObject WithSprite(GameObject g, string sprite)
    {
        // A null name leaves the renderer with no sprite instead of making one.
        g.AddComponent<SpriteRenderer>().sprite = sprite == null ? null : Art(sprite);
        return g;
    }

    /// <summary>A ring or star coin prefab: it falls with RingMouv and touches ships.</summary>
    static GameObject Faller(string name, string tag, Vector3 size)
    {
        // The object and its sprite share one name, while the tag is set separately. This is how
        // star coins can carry the ships' Fuze tag.
        GameObject g = Prefab(WithSprite(Make(name, Vector3.zero, tag), name));
        g.AddComponent<BoxCollider>().size = size;
        g.AddComponent<RingMouv>().Speed = 5;
        return g;
    }

    static GameObject Ui(string name, string sprite, bool active = true)
    {
        GameObject g = Make(name, Vector3.zero);
        g.AddComponent<RectTransform>();
        g.AddComponent<Image>().sprite = sprite == null ? null : Art(sprite);
        // SetActive runs last, after the components are in place. Engine.Frame skips an inactive
        // object for Awake, Start, Update and triggers.
        g.SetActive(active);
        return g;
    }

    static GameObject Label(string name, string text, bool active = true)
    {
        GameObject g = Make(name, Vector3.zero);
        g.AddComponent<RectTransform>();
        g.AddComponent<Text>().text = text;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Each call makes a new Sprite, so two calls with one name give two distinct objects that only
    /// share the name.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>
    /// An AudioSource measures a play against this length to answer isPlaying.
    /// </summary>
    static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };
}
