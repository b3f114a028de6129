/*
 * Drives the game end to end through Program.Run's text commands ("frames", "tap", "click",
 * "show"), on the base class's fresh prefs file with the random draws seeded to 7. Each fact
 * arranges prefs or scene state, runs commands, then checks objects found by name, sprite names,
 * saved prefs and the lines printed to the captured console, such as "[sound] ...", "[haptic] ..."
 * and "[ad] ...". A call to Load in the middle of a fact restarts the scene on the same prefs
 * file, so the checks after it show what a restart keeps.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the game, run the way the host runs it.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void LoadShowsTheMenuWithTheSavedSkin()
    {
        // Saved before Load so that start-up reads it: every expected sprite name below ends in 2.
        PlayerPrefs.SetInt("SelectedShip", 2);
        Load();
        Obj("CostumiserManager").GetComponent<CostumiserManager>().ButtonList.Capacity = 32;
        Run("frames 1", "show");
        Assert.Equal(60, Application.targetFrameRate);
        // "show" prints the scene's objects; the expected text is the LobbyMagenta line with its
        // tag and an x starting at -1.
        Assert.Contains("LobbyMagenta [Untagged] (-1.", Output.ToString());
        // Eight names in a fixed order, the lobby ships first and then the playing ships, each
        // group Magenta, Red, Green, Yellow.
        Assert.Equal(new[] { "Magenta2", "Red2", "Green2", "Yellow2", "Magenta2", "Red2", "Green2", "Yellow2" },
            new[] { "Lobby", "Fuze" }.SelectMany(kind => new[] { "Magenta", "Red", "Green", "Yellow" }
                .Select(c => Obj(kind + c).GetComponent<SpriteRenderer>().sprite.name)));
        // The playing ships stay inactive until Play is pressed.
        Assert.False(Obj("FuzeRed").activeSelf);
    }

    [Fact]
    public void ButtonsMoveTheCameraBetweenScreens()
    {
        // Set without a reload; the shop's counter still shows it, padded to three digits as
        // "007".
        PlayerPrefs.SetInt("StarsCoins", 7);
        Run("click MainCamera CameraWorldMenu2", "frames 30");
        // The shop screen sits at (12, -12) and the settings screen at x -12; 30 frames are enough
        // for the camera to arrive within two decimal places.
        Assert.Equal(12f, Camera.main.transform.position.x, 2);
        Assert.Equal(-12f, Camera.main.transform.position.y, 2);
        Assert.True(Obj("UI_SelectorPanel").activeSelf);
        Assert.Equal("007", Text("UI_StarCoinsMenu"));
        Run("click MainCamera CameraWorldSettings", "frames 30");
        Assert.Equal(-12f, Camera.main.transform.position.x, 2);
        Assert.True(Obj("UI_HapticSettings").activeSelf && Obj("UI_AudioSettings").activeSelf);
        Run("click MainCamera CameraMainMenu", "frames 30");
        Assert.Equal(0f, Camera.main.transform.position.x, 2);
        // 5.48 is the size for the default 1080 x 2340 screen; a 1080 x 1920 screen gives 5.
        Assert.Equal(5.48f, Camera.main.orthographicSize);
    }

    [Fact]
    public void PlayRaisesTheShipsAndDropsRingsAndDecor()
    {
        Obstacles.GlobalObstaclePos.Capacity = 8;
        Play();
        // Play ends with the red ship risen to about y -2.867.
        Assert.Equal(-2.867f, Obj("FuzeRed").transform.position.y, 1);
        // Only two ships play at the start; Yellow and Magenta join at scores 10 and 30.
        Assert.True(Obj("FuzeGreen").activeSelf && !Obj("FuzeMagenta").activeSelf && !Obj("FuzeYellow").activeSelf);
        Run("frames 150");
        // After 150 frames the first ring and decor exist; their y is taken, and 10 frames later
        // both must be lower.
        GameObject ring = Engine.All().First(g => g.name.StartsWith("Ring"));
        GameObject decor = Engine.All().First(g => g.name.StartsWith("Decor"));
        float ringY = ring.transform.position.y, decorY = decor.transform.position.y;
        Run("frames 10");
        Assert.True(ring.transform.position.y < ringY && decor.transform.position.y < decorY);
        // Skip(1).Take(2) keeps the second and third lane positions, so the first ring lands on a
        // middle lane.
        Assert.Contains(ring.transform.position.x, Obstacles.GlobalObstaclePos.Skip(1).Take(2));
        // Steering to matching ships keeps the round alive until both objects leave the scene;
        // their last positions show they fell below -6 and -5.3 first.
        Steer(true, () => !Engine.All().Contains(ring) && !Engine.All().Contains(decor));
        Assert.True(ring.transform.position.y < -6 && decor.transform.position.y < -5.3f);
    }

    [Fact]
    public void TapSwapsTheMiddleShips()
    {
        Order.ShipOrder.Capacity = 8;
        Play();
        Run("frames 30");
        // Play's own tap already swapped the middle pair, from 1, 2, 3, 4 to 1, 3, 2, 4.
        Assert.Equal(new[] { 1, 3, 2, 4 }, Order.ShipOrder);
        // After 30 frames the two ships have slid to lanes about 0.63 and -0.66.
        Assert.Equal(0.62814f, Obj("FuzeRed").transform.position.x, 1);
        Assert.Equal(-0.66189f, Obj("FuzeGreen").transform.position.x, 1);
    }

    [Fact]
    public void RingOfTheShipsColourScores()
    {
        Play();
        // Steer taps until the lowest high ring meets the ship of its colour, stopping at the
        // first point.
        Steer(true, () => Order.Score == 1);
        Assert.Contains("[sound] Pop", Output.ToString());
        // The best score is checked one frame after scoring.
        Run("frames 1");
        Assert.Equal(1, PlayerPrefs.GetInt("BestScore"));
        Assert.False(GameOver.GameOverLose);
    }

    [Fact]
    public void StarCoinIsCollected()
    {
        Play();
        Steer(true, () => PlayerPrefs.GetInt("StarsCoins") == 1);
        // Haptics and sound print here because the test sets no prefs; RuleTests shows that true
        // prefs silence them.
        Assert.Contains("[haptic] ImpactMedium", Output.ToString());
        Assert.Contains("[sound] StarUp", Output.ToString());
        Run("frames 1");
        // The indicator exists one frame after collecting and is gone 60 frames later.
        Assert.NotNull(Obj("StarIndicator(Clone)"));
        Run("frames 60");
        Assert.Null(Obj("StarIndicator(Clone)"));
    }

    [Fact]
    public void WrongRingEndsTheRound()
    {
        // Set before playing so the game-over counter is expected to show "004" unchanged.
        PlayerPrefs.SetInt("StarsCoins", 4);
        Play();
        Steer(false, () => GameOver.GameOverLose);
        // 120 frames let the game-over screen open.
        Run("frames 120");
        Assert.Equal(1, PlayerPrefs.GetInt("GamesCounter"));
        Assert.Contains("[haptic] Failure", Output.ToString());
        // The score panel text, with score and best both 0 as nothing was scored.
        Assert.Equal("0\npoints\n\nBest Score\n0", Text("UI_Score"));
        Assert.Equal("004", Text("UI_StarCoinsScore"));
        // The video offer stays hidden after one game; AfterTenGamesALossRollsTheInterstitialOnce
        // shows it after ten.
        Assert.True(Obj("UI_Restart").activeSelf && Obj("UI_Share").activeSelf && !Obj("UI_StarVideo").activeSelf);
        // After a loss the ships fly above y 8.
        Assert.True(Obj("FuzeRed").transform.position.y > 8);
        // Assert.Single proves the game-over sound plays once, not once per frame.
        Assert.Single(Output.ToString().Split('\n'), line => line == "[sound] GameOver");
    }

    [Fact]
    public void RestartStartsANewRound()
    {
        Play();
        Steer(false, () => GameOver.GameOverLose);
        // ResetAudio is clicked after Restart, and one frame is run before the checks.
        Run("frames 60", "click MainCamera Restart", "click MainCamera ResetAudio", "frames 1");
        Assert.Equal(0, Order.Score);
        Assert.Equal(new[] { 1, 2, 3, 4 }, Order.ShipOrder);
        // Restart puts the ships far below the screen; 60 frames later they are back at -2.867.
        Assert.True(Obj("FuzeRed").transform.position.y < -20);
        Run("frames 60");
        Assert.Equal(-2.867f, Obj("FuzeRed").transform.position.y, 1);
        Steer(false, () => GameOver.GameOverLose);
        Run("frames 5");
        // A second loss gives a second game-over sound, so the first round's sound does not block
        // it.
        Assert.Equal(2, Output.ToString().Split('\n').Count(line => line == "[sound] GameOver"));
    }

    [Fact]
    public void ShopBuysAndSelectsSkins()
    {
        PlayerPrefs.SetInt("StarsCoins", 25);
        Run("frames 1", "click MainCamera CameraWorldMenu2", "frames 1", "click CostumiserManager SetFuzeSkin 1");
        // 25 - 15 = 10 is the price of skin 1.
        Assert.Equal(15, PlayerPrefs.GetInt("StarsCoins"));
        Assert.True(Obj("Skin1Owned").activeSelf && !Obj("Skin1Lock").activeSelf);
        Assert.Equal("ButtonSelected", Obj("Skin1").GetComponent<Image>().sprite.name);
        // The previously selected skin keeps its owned look while skin 1 takes the selected one.
        Assert.Equal("ButtonOwned", Obj("Skin0").GetComponent<Image>().sprite.name);
        Run("click CostumiserManager SetFuzeSkin 0");
        Assert.Equal("Yellow0", Obj("LobbyYellow").GetComponent<SpriteRenderer>().sprite.name);
        // Selecting skin 1 again, already owned, costs nothing: the coins are still 15 after the
        // reload.
        Run("click CostumiserManager SetFuzeSkin 1");
        Assert.Equal("Yellow1", Obj("FuzeYellow").GetComponent<SpriteRenderer>().sprite.name);
        Load();
        Run("frames 1");
        // After the restart the selection, the ownership and the coins all come back from the
        // prefs file.
        Assert.Equal("Magenta1", Obj("LobbyMagenta").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Obj("Skin1Owned").activeSelf);
        Assert.Equal(15, PlayerPrefs.GetInt("StarsCoins"));
    }

    [Fact]
    public void SettingsSwitchesAreSaved()
    {
        // Two frames let the settings screen open before its switches are clicked.
        Run("frames 1", "click MainCamera CameraWorldSettings", "frames 2",
            "click UI_HapticSettings SoundSettings", "click UI_HapticSettings HapticSettings", "frames 1");
        // A true pref means off: sound muted and the haptic switch showing HapticOff.
        Assert.True(PlayerPrefsX.GetBool("SoundPref") && PlayerPrefsX.GetBool("HapticPref"));
        Assert.True(Obj("AudioManager").GetComponent<AudioSource>().mute);
        Assert.Equal("HapticOff", Obj("UI_HapticSettings").GetComponent<Image>().sprite.name);
        Run("click UI_HapticSettings MusicSettings");
        Assert.Equal("MusicOff", Obj("UI_MusicSettings").GetComponent<Image>().sprite.name);
        Load();
        Run("frames 1", "click MainCamera CameraWorldSettings", "frames 2");
        // After the restart the switch sprites and the mute are rebuilt from the saved prefs.
        Assert.Equal("SoundOff", Obj("UI_AudioSettings").GetComponent<Image>().sprite.name);
        Assert.Equal("MusicOff", Obj("UI_MusicSettings").GetComponent<Image>().sprite.name);
        Assert.True(Obj("AudioManager").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void TutorialsShowOnce()
    {
        // With no tap given, 120 frames show the first tutorial and keep obstacles from spawning.
        Run("click MainCamera CameraWorldMenu1", "frames 120");
        Assert.True(Obj("UI_TutorialText").activeSelf);
        Assert.False(Obstacles.enabled);
        Run("tap 540 1000", "frames 1");
        Assert.False(Obj("UI_TutorialText").activeSelf);
        Assert.True(Obstacles.enabled);
        // Score is forced to 10 to reach the second tutorial without steering.
        Order.Score = 10;
        Run("frames 130");
        // The second tutorial pauses spawning again and changes the tutorial text.
        Assert.True(Obj("UI_SecondTutorialline").activeSelf && !Obstacles.enabled);
        Assert.Equal("Right   left \n\n Tap To   Switch", Text("UI_TutorialText"));
        Run("tap 540 1000", "frames 1");
        Assert.False(Obj("UI_SecondTutorialline").activeSelf || Obj("UI_TutorialText").activeSelf);
        // On the same prefs neither tutorial comes back and spawning starts at once.
        Load();
        Run("click MainCamera CameraWorldMenu1", "frames 120");
        Assert.False(Obj("UI_TutorialText").activeSelf);
        Assert.True(Obstacles.enabled);
    }

    [Fact]
    public void RewardedVideoPaysOncePerView()
    {
        // Two shows in a row pay 10 coins only once.
        Run("frames 1", "click AdsManager ShowRewardedVideo", "click AdsManager ShowRewardedVideo");
        Assert.Equal(10, PlayerPrefs.GetInt("StarsCoins"));
        // A reload before showing again pays another 10.
        Run("click AdsManager reloadRewardedVideo", "click AdsManager ShowRewardedVideo");
        Assert.Equal(20, PlayerPrefs.GetInt("StarsCoins"));
        Assert.Contains("[ad] banner", Output.ToString());
    }

    [Fact]
    public void ShareHandsAScreenshotToTheShareSheet()
    {
        Run("frames 1", "click AndSharing Sharing", "frames 1");
        string file = Path.Combine(Application.temporaryCachePath, "shared img.png");
        byte[] png = File.ReadAllBytes(file);
        // The first four bytes are the PNG signature.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
        // Bytes 16 to 23 are the header's big-endian width and height: 4 x 256 + 56 = 1080 and 9 x
        // 256 + 36 = 2340, the screen size given to Load.
        Assert.Equal(new byte[] { 0, 0, 4, 56, 0, 0, 9, 36 }, png.Skip(16).Take(8)); // 1080 x 2340
        Assert.Contains($"[share] {file} | Subject goes here | Hello world!", Output.ToString());
    }

    [Fact]
    public void LeaderboardTakesTheBestScore()
    {
        // The saved best score, not the current round's, is what gets posted.
        PlayerPrefs.SetInt("BestScore", 7);
        Run("frames 1", "click LeaderBoard PostScoreOnLeaderBoard", "click LeaderBoard ShowLeaderBoard");
        Assert.Contains("==iOS GC authenticate OK", Output.ToString());
        Assert.Contains("==iOS GC report score ok: 7", Output.ToString());
        Assert.Contains("[leaderboard] 'BestScore' best 7", Output.ToString());
    }

    [Fact]
    public void FacebookButtonOpensThePage()
    {
        // The page is checked only through the printed "[open url]" line.
        Run("frames 1", "click FaceBookPage ToFacebookPage");
        Assert.Contains("[open url] https://www.facebook.com/SampleGamesPage/", Output.ToString());
    }

    [Fact]
    public void FrameTimeIsDrawn()
    {
        Run("frames 200");
        // After 200 frames one label is drawn; 16.7 ms is 1000 / 60, the 60 fps set at load.
        Assert.Equal(new[] { "16.7 ms (60 fps );  1.00 Android" }, Engine.Labels);
    }

    [Fact]
    public void DecorMoves()
    {
        Run("frames 1");
        Vector3 lobby = Obj("LobbyRed").transform.position;
        float testRing = Obj("TestRing").transform.position.y;
        Run("frames 45");
        // The title bobs 10 units around y 800; the expected value uses the time one frame back.
        Assert.Equal(800 + Mathf.Sin(Time.time - Time.deltaTime) * 10, ((RectTransform)Obj("UI_Title").transform).anchoredPosition.y, 2);
        Vector2 orbit = ((RectTransform)Obj("UI_Orbit").transform).anchoredPosition;
        // The orbit point stays 200 units from its anchor.
        Assert.Equal(200, (float)System.Math.Sqrt(orbit.x * orbit.x + orbit.y * orbit.y), 1);
        Assert.NotEqual(lobby, Obj("LobbyRed").transform.position);
        // TestRing falls exactly one unit per frame, 45 over 45 frames.
        Assert.Equal(testRing - 45, Obj("TestRing").transform.position.y);
        // After 46 frames at 1/60 s the lobby ship has turned 20 x 46 / 60, about 15.3 degrees,
        // whose cosine is about 0.964.
        Assert.Equal(Mathf.Cos(20 * 46 / 60f * Mathf.Deg2Rad), (Obj("LobbyRed").transform.rotation * new Vector3(1, 0)).x, 3);
        Play();
        Assert.True(Obj("TrailRed").activeInHierarchy);
        Steer(false, () => GameOver.GameOverLose);
        Run("frames 90");
        // The trail shows during play and is switched off 90 frames after a loss.
        Assert.False(Obj("TrailRed").activeSelf);
    }

    [Fact]
    public void BallFallsAndClosesTheGoalWindow()
    {
        Run("frames 60");
        // After 60 frames the ball is near y 4 and the goal window is open.
        Assert.Equal(4, Obj("Ball").transform.position.y, 1);
        Assert.True(Obj("WorldCupScript").GetComponent<WorldCupEvent>().GoalTime);
        Run("frames 330");
        Assert.False(Obj("WorldCupScript").GetComponent<WorldCupEvent>().GoalTime);
        // 330 frames later the window is closed and the ball destroyed.
        Assert.Null(Obj("Ball"));
    }
}
