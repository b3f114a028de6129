/*
 * Drives the on-screen UI from the camera's LevelCam stage, checked every frame. Start hides most
 * panels, and Update then turns them on by stage: the game-over results at stage 1 once
 * GameOverManager reports a loss, the star-coin shop at stage 2, and the settings at stage 3.
 * Nothing in Update hides panels again. PlayAudio lets the game-over sound play once until
 * ResetAudio re-arms it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public GameObject UI_Score;
    public GameObject UI_Restart;
    public GameObject UI_LeaderBoardScore;
    public GameObject UI_Share;
    public GameObject UI_BoardImage;
    public GameObject UI_StarCoinsMenu;
    public GameObject UI_StarCoinsScore;
    public GameObject UI_StarVideo;
    public GameObject UI_SelectorPanel;
    public GameObject UI_UpPanel;
    public GameObject UI_TutorialText;
    public GameObject UI_RightSettings;
    public GameObject UI_HapticSettings;
    public GameObject UI_AudioSettings;
    /// <summary>
    /// Set when the ad roll succeeds and cleared in the same frame, once the ads have been
    /// triggered.
    /// </summary>
    bool AdvideoWillbeActive;
    public GameObject AdsManage;
    public GameObject UI_BallCoinsMenu;
    public GameObject UI_BallCoinsScore;
    public bool PlayAudio = true;

    // Start is called before the first frame update
    void Start()
    {
        UI_Restart.SetActive(false);
        UI_LeaderBoardScore.SetActive(false);
        UI_Share.SetActive(false);
        UI_BoardImage.SetActive(false);
        UI_StarCoinsMenu.SetActive(false);
        UI_SelectorPanel.SetActive(false);
        UI_UpPanel.SetActive(false);
        UI_StarCoinsScore.SetActive(false);
        UI_StarVideo.SetActive(false);
        UI_TutorialText.SetActive(false);
        UI_RightSettings.SetActive(false);
        UI_HapticSettings.SetActive(false);
        UI_AudioSettings.SetActive(false);
        AdvideoWillbeActive = false;
        PlayAudio = true;
    }

    // Update is called once per frame
    void Update()
    {

        // Writes the plain score every frame; at stage 1 after a loss, the longer results text
        // below overwrites it.
        UI_Score.GetComponent<Text>().text = Camera.main.GetComponent<OrderManage>().Score.ToString();

        if (GetComponent<CameraMovement>().LevelCam == 1)
        {
            if (GetComponent<GameOverManager>().GameOverLose)
            {
                UI_Restart.SetActive(true);
                UI_LeaderBoardScore.SetActive(true);
                UI_Share.SetActive(true);
                UI_BoardImage.SetActive(true);
                UI_StarCoinsScore.SetActive(true);
                // The "000" format pads to three digits, so 7 shows as 007.
                UI_StarCoinsScore.GetComponent<Text>().text = PlayerPrefs.GetInt("StarsCoins").ToString("000");

                // After more than 10 counted games there is a 5% chance each game-over frame, so
                // the roll repeats while the loss screen stays up; resetting the counter to 0
                // stops further rolls.
                if (PlayerPrefs.GetInt("GamesCounter") > 10 && Random.value <= 0.05f)
                {
                    PlayerPrefs.SetInt("GamesCounter", 0);
                    AdvideoWillbeActive = true;
                }

                if (AdvideoWillbeActive)
                {
                    UI_StarVideo.SetActive(true);
                    AdsManage.GetComponent<AdsManager>().reloadRewardedVideo();
                    AdsManage.GetComponent<AdsManager>().showInterstitial();
                    AdvideoWillbeActive = false;
                }

                // A size of 55 fits the multi-line results text; 100 is restored at every stage
                // other than 1.
                UI_Score.GetComponent<Text>().fontSize = 55;
                UI_Score.GetComponent<Text>().text = Camera.main.GetComponent<OrderManage>().Score.ToString() + "\npoints" + "\n\nBest Score\n" +
                                   PlayerPrefs.GetInt("BestScore").ToString();

                // Plays once per loss because PlayAudio stays false until ResetAudio; a true
                // SoundPref suppresses the sound.
                if (!GetComponent<AudioSource>().isPlaying && PlayAudio && !PlayerPrefsX.GetBool("SoundPref")) 
                {
                    GetComponent<AudioSource>().Play();
                    PlayAudio = false;
                }



            }
        }
        else
        {
            UI_Score.GetComponent<Text>().fontSize = 100;
        }


        if (GetComponent<CameraMovement>().LevelCam == 2)
        {
            UI_StarCoinsMenu.SetActive(true);
            UI_StarCoinsMenu.GetComponent<Text>().text = PlayerPrefs.GetInt("StarsCoins").ToString("000");

            UI_SelectorPanel.SetActive(true);
            UI_UpPanel.SetActive(true);

        }


        if (GetComponent<CameraMovement>().LevelCam == 3)
        {
            UI_RightSettings.SetActive(true);
            UI_HapticSettings.SetActive(true);
            UI_AudioSettings.SetActive(true);
          
        }


    }


    /// <summary>
    /// Re-arms the game-over sound so the next loss can play it again.
    /// </summary>
    public void ResetAudio()
    {
        PlayAudio = true;
    }

}
