/*
 * Shows two one-time tutorials on level camera 1 while the game is not lost, pausing spawning
 * until a tap. The second appears at a score of exactly 10 once the warp Timer has run out. Each
 * tap stores its PlayerPrefs flag as 1, so that tutorial is not shown while the flag stays set.
 */
using UnityEngine;
using UnityEngine.UI; 


public class Tutorial : MonoBehaviour {

	public GameObject UI_TutorialText;

	public GameObject UI_SecondTutorialline; 

	public GameObject AssetSpawn; 





	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Camera.main.GetComponent<CameraMovement> ().LevelCam == 1) 
		{
			if (Camera.main.GetComponent<GameOverManager> ().GameOverLose== false) 
			{
				//first tutorial
				if (PlayerPrefs.GetInt("FirstTutorial") == 0) {
					UI_TutorialText.SetActive (true);
					// Disabled again every frame until the tap; OrderManage re-enables spawning
					// only on the frame the ships first appear, so this hold lasts.
					AssetSpawn.GetComponent<ObstaclesSpawn> ().enabled = false; 
					if (Input.GetMouseButtonDown (0)) {
						AssetSpawn.GetComponent<ObstaclesSpawn> ().enabled= true; 
						UI_TutorialText.SetActive (false);
						PlayerPrefs.SetInt ("FirstTutorial", 1); 
					}
								

				}
				//second tutorial 10
				if (PlayerPrefs.GetInt("SecondTutorial") ==0) 
				if (Camera.main.GetComponent<OrderManage> ().Score == 10) 
				if (AssetSpawn.GetComponent<ObstaclesSpawn> ().Timer <=0) 
				{
						UI_SecondTutorialline.SetActive (true);
						UI_TutorialText.SetActive (true);
						UI_TutorialText.GetComponent<Text> ().text = "Right   left \n\n Tap To   Switch"; 
						AssetSpawn.GetComponent<ObstaclesSpawn> ().enabled = false; 
						if (Input.GetMouseButtonDown (0)) {
							AssetSpawn.GetComponent<ObstaclesSpawn> ().enabled= true; 
							UI_SecondTutorialline.SetActive (false);
							UI_TutorialText.SetActive (false);
							PlayerPrefs.SetInt ("SecondTutorial", 1); 
					}
				}



			}

		}


	}
}
