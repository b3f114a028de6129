/*
 * Signs the local user in through Unity's Social API on start. On request, it posts the saved
 * "BestScore" to the leaderboard named by iOS_LeaderboardID or opens the platform's leaderboard
 * screen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoard : MonoBehaviour
{
    public string iOS_LeaderboardID = string.Empty;
    private static Action<bool> ou;

    private void Start()
    {
        Social.localUser.Authenticate((success) =>
        {
            if (success)
            {
                Debug.Log("==iOS GC authenticate OK");
            }
            else
            {
                Debug.Log("==iOS GC authenticate Failed");
            }
        });
        
    }


    private void Update()
    {

    }

    public void PostScoreOnLeaderBoard()
    {
        // Reads the same "BestScore" key that the skin shop uses for score-based unlocks.
        int score = PlayerPrefs.GetInt("BestScore");
        // A post is attempted only after sign-in has succeeded; otherwise the method just logs a
        // message and returns.
        bool Canshow = Social.localUser.authenticated;
            if(Canshow){
            Social.ReportScore(score, iOS_LeaderboardID, (success) => 
            {
                if (success) {
                    Debug.Log("==iOS GC report score ok: " + score + "\n");
                }
                else
                {
                    Debug.Log("==iOS GC report score Failed: " + iOS_LeaderboardID + "\n");
                }
            });
        }
        else{
            Debug.Log("==iOS GC can't report score, not authenticated\n");
        }
    }

    public void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }


}
