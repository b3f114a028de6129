/*
 * Checks the rules behind the jobs by forcing states directly instead of playing: setting
 * Order.Score, writing prefs, or cloning a ring or star prefab onto a ship with Drop so it
 * collides without steering. Count matches whole output lines, so a sound or ad can be proved to
 * fire an exact number of times.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    /// <summary>One of the scene's ring or star prefabs, cloned onto a ship.</summary>
    static void Drop(GameObject prefab, string ship)
    {
        // Placed on the ship's own position, so one frame is enough for the collision to be
        // handled and checked at once.
        GameObject.Instantiate(prefab, Obj(ship).transform.position, Quaternion.identity);
        Run("frames 1");
    }

    /// <summary>
    /// Counts whole lines only; Contains could not tell one event from two.
    /// </summary>
    static int Count(string text, string line) => text.Split('\n').Count(l => l == line);

    [Fact]
    public void TapsSwapThePairOfThePhaseAndSide()
    {
        Play();
        Assert.Equal(new[] { 1, 3, 2, 4 }, Order.ShipOrder);
        // From score 10, with three ships, a left tap swaps the middle two back from 1, 3, 2, 4 to
        // 1, 2, 3, 4; a right then a middle tap end at 1, 2, 4, 3.
        Order.Score = 10;
        Run("tap 100 1000");
        Assert.Equal(new[] { 1, 2, 3, 4 }, Order.ShipOrder);
        Run("tap 1000 1000", "tap 540 1000");
        Assert.Equal(new[] { 1, 2, 4, 3 }, Order.ShipOrder);
        Run("frames 30");
        Assert.Equal(1.32f, Obj("FuzeGreen").transform.position.x, 1);
        // From score 30 a left tap swaps the first two (to 2, 1, 4, 3), a middle tap the first and
        // last (to 3, 1, 4, 2), a right tap the first and third (to 4, 1, 3, 2).
        Order.Score = 30;
        Run("tap 100 1000");
        Assert.Equal(new[] { 2, 1, 4, 3 }, Order.ShipOrder);
        Run("tap 540 1000");
        Assert.Equal(new[] { 3, 1, 4, 2 }, Order.ShipOrder);
        Run("tap 1000 1000");
        Assert.Equal(new[] { 4, 1, 3, 2 }, Order.ShipOrder);
    }

    [Fact]
    public void CollisionsScoreCollectOrEndTheRound()
    {
        Play();
        Run("frames 30");
        // Ring 1 on the red ship matches and scores.
        Drop(Obstacles.RingAsset[1], "FuzeRed");
        Assert.Equal(1, Order.Score);
        // True means off, so every later collision here must stay silent.
        PlayerPrefsX.SetBool("SoundPref", true);
        PlayerPrefsX.SetBool("HapticPref", true);
        Drop(Obstacles.StarCoinAsset[2], "FuzeGreen");
        Assert.Equal(1, PlayerPrefs.GetInt("StarsCoins"));
        // The red star on the green ship is neither collected nor a loss; a frame later only the
        // green star's clone has gone.
        Drop(Obstacles.StarCoinAsset[1], "FuzeGreen");
        Assert.Equal(1, PlayerPrefs.GetInt("StarsCoins"));
        Assert.False(GameOver.GameOverLose);
        Run("frames 1");
        Assert.Null(Obj("StarGreen(Clone)"));
        Assert.NotNull(Obj("StarRed(Clone)"));
        // Ring 1 on the green ship ends the round and counts one game.
        Drop(Obstacles.RingAsset[1], "FuzeGreen");
        Assert.True(GameOver.GameOverLose);
        Assert.Equal(1, PlayerPrefs.GetInt("GamesCounter"));
        // After the loss, further rings and stars change neither score nor coins.
        Drop(Obstacles.RingAsset[2], "FuzeGreen");
        Drop(Obstacles.StarCoinAsset[2], "FuzeGreen");
        Assert.Equal((1, 1), (Order.Score, PlayerPrefs.GetInt("StarsCoins")));
        string output = Output.ToString();
        // One Pop from the first ring, before the prefs turned sound off; nothing else printed.
        Assert.Equal(1, Count(output, "[sound] Pop"));
        Assert.DoesNotContain("[sound] StarUp", output);
        Assert.DoesNotContain("[sound] GameOver", output);
        Assert.DoesNotContain("[haptic]", output);
    }

    [Fact]
    public void WarpsAndShipsJoinAtTenAndThirty()
    {
        // Marks the second tutorial as seen, so reaching 10 does not pause the game.
        PlayerPrefs.SetInt("SecondTutorial", 1);
        Play();
        Run("frames 30");
        Order.Score = 10;
        Run("frames 1");
        Assert.True(Obj("UI_Warp").activeSelf);
        // During the warp speed is 2, the red ship's collider is off and the yellow ship joins.
        Assert.Equal(2f, Obstacles.GlobalSpeedObs);
        Assert.False(Obj("FuzeRed").GetComponent<BoxCollider>().enabled);
        Assert.True(Obj("FuzeYellow").activeSelf && !Obj("FuzeMagenta").activeSelf);
        Run("frames 121");
        Assert.False(Obj("UI_Warp").activeSelf);
        Assert.True(Obj("FuzeRed").GetComponent<BoxCollider>().enabled);
        // After the warp speed is 2 / pi x atan(0.4 x SpeedTimer), which rises from 0 toward 1; a
        // timer of 5 gives atan(2) x 2 / pi, about 0.70.
        Assert.Equal(2 / Mathf.PI * Mathf.Atan(0.4f * Obstacles.SpeedTimer), Obstacles.GlobalSpeedObs, 4);
        Assert.Equal(5.48f, Camera.main.orthographicSize);
        Order.Score = 30;
        Run("frames 1");
        Assert.True(Obj("UI_Warp").activeSelf && Obj("FuzeMagenta").activeSelf);
        Assert.False(Obj("FuzeMagenta").GetComponent<BoxCollider>().enabled);
        Run("frames 121");
        Assert.False(Obj("UI_Warp").activeSelf);
        Assert.True(Obj("FuzeMagenta").GetComponent<BoxCollider>().enabled);
        Assert.Equal(2 / Mathf.PI * Mathf.Atan(0.3f * Obstacles.SpeedTimer), Obstacles.GlobalSpeedObs, 4);
        // Past 30 the factor drops to 0.3 and the camera widens from 5.48 to 5.98.
        Assert.Equal(5.98f, Camera.main.orthographicSize, 2);
    }

    [Fact]
    public void CameraSizeFollowsTheScreenRatio()
    {
        // A 1080 x 1920 screen gives size 5.
        Load(1080, 1920);
        Run("frames 1");
        Assert.Equal(5f, Camera.main.orthographicSize);
        Load(1080, 2200);
        Run("frames 1");
        // With no Play on a 1080 x 2200 screen, size stays 5.48 thirty frames after score 30.
        Order.Score = 30;
        Run("frames 30");
        Assert.Equal(5.48f, Camera.main.orthographicSize);
    }

    [Fact]
    public void ShopRefusesWhatIsNotEarned()
    {
        PlayerPrefs.SetInt("StarsCoins", 5);
        PlayerPrefs.SetInt("BestScore", 15);
        // 5 coins are short of skin 1's 10; a best score of 15 still leaves skin 11 locked.
        Run("frames 1", "click CostumiserManager SetFuzeSkin 1", "click CostumiserManager SetFuzeSkinBestScore 11",
            "click CostumiserManager SetFuzeSkinWorldCup 14");
        Assert.Equal(5, PlayerPrefs.GetInt("StarsCoins"));
        Assert.True(Obj("Skin1Lock").activeSelf && Obj("Skin11Lock").activeSelf);
        // World-cup skin 14 only shows its button; the ship keeps Red0.
        Assert.Equal("ButtonWorldCup", Obj("Skin14").GetComponent<Image>().sprite.name);
        Assert.Equal("Red0", Obj("FuzeRed").GetComponent<SpriteRenderer>().sprite.name);
        // Best-score skin 10 is allowed by the best of 15 and costs no coins.
        Run("click CostumiserManager SetFuzeSkinBestScore 10");
        Assert.Equal(5, PlayerPrefs.GetInt("StarsCoins"));
        Assert.Equal("Red10", Obj("FuzeRed").GetComponent<SpriteRenderer>().sprite.name);
        // With this saved string, world-cup skin 2 becomes owned and selected after the restart,
        // while skin 17 stays locked.
        PlayerPrefs.SetString("ShipsSave", "1,0,1");
        Load();
        Run("frames 1", "click CostumiserManager SetFuzeSkinWorldCup 2");
        Assert.True(Obj("Skin2Owned").activeSelf && Obj("Skin17Lock").activeSelf);
        Assert.Equal("Red2", Obj("LobbyRed").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void SettingsSwitchBackOn()
    {
        PlayerPrefsX.SetBool("SoundPref", true);
        PlayerPrefsX.SetBool("HapticPref", true);
        Load();
        Run("frames 1", "click MainCamera CameraWorldSettings", "frames 2");
        // Prefs saved as true start the switches in their off look.
        Assert.Equal("HapticOff", Obj("UI_HapticSettings").GetComponent<Image>().sprite.name);
        Run("click UI_HapticSettings SoundSettings", "click UI_HapticSettings HapticSettings", "frames 1");
        // Clicking flips both prefs back to false and unmutes the audio.
        Assert.False(PlayerPrefsX.GetBool("SoundPref") || PlayerPrefsX.GetBool("HapticPref"));
        Assert.False(Obj("AudioManager").GetComponent<AudioSource>().mute);
        Assert.Equal("SoundOn", Obj("UI_AudioSettings").GetComponent<Image>().sprite.name);
        // The Success pulse is printed once haptics are back on.
        Assert.Contains("[haptic] Success", Output.ToString());
    }

    [Fact]
    public void AfterTenGamesALossRollsTheInterstitialOnce()
    {
        // Ten games already counted before this loss.
        PlayerPrefs.SetInt("GamesCounter", 10);
        Play();
        Steer(false, () => GameOver.GameOverLose);
        Run("frames 300");
        // 300 frames after the loss the video offer shows and the counter is back to 0.
        Assert.True(Obj("UI_StarVideo").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("GamesCounter"));
        // Setting 11 and waiting again resets the counter, but the interstitial is still shown
        // only once in all.
        PlayerPrefs.SetInt("GamesCounter", 11);
        Run("frames 300");
        Assert.Equal(0, PlayerPrefs.GetInt("GamesCounter"));
        Assert.Equal(1, Count(Output.ToString(), "[ad] interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown"));
        Assert.Equal(2, Count(Output.ToString(), "VideoIsReloading"));
    }
}
