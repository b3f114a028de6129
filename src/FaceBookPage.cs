/*
 * Opens a fixed web page in the system browser when a UI button calls ToFacebookPage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FaceBookPage : MonoBehaviour
{

    private void Start()
    {
        
    }
    
    private void Update()
    {
     
    }

    public void ToFacebookPage()
    {
        Application.OpenURL("https://www.facebook.com/SampleGamesPage/");
    }
}
