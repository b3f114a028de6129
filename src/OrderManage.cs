/*
 * Holds the score and a four-entry ship order, and on each tap swaps a pair of values in it
 * according to the same score phases ObstaclesSpawn uses. Each frame it copies the lost state from
 * the main camera's GameOverManager. FuzeActivation then shows the ships the phase needs and
 * starts the spawner, and a new BestScore is saved once the score passes it.
 */
using System.Collections.Generic;
using UnityEngine;


public class OrderManage : MonoBehaviour {


	//PLAYER'S SCORE

	public int Score;


	//SHIP GAMEOBJECT FOR CHARACTER ACTIVATION
	public List<GameObject> Ships;


	//CURRENT ORDER (SIZE 4)
	public List<int> ShipOrder;

	//STAR COINS IN GAME 
	public int StarCoins; 

	//input tap detection 
	Vector2 touchDeltaPosition = Vector2.zero;


	//GAMEOBJECTS
	GameObject AssetSpawn;

	//GAME OVER CHECK
	public bool GameOverIsActive; 


	// Use this for initialization
	void Start () 
	{
		//ORDER IS FROM 1  TO 4 
		ShipOrder.Add(1);
		ShipOrder.Add(2);
		ShipOrder.Add(3);
		ShipOrder.Add(4);
		// Found by exact name; FuzeActivation enables the ObstaclesSpawn component on it.
		AssetSpawn = GameObject.Find ("Assetspawn");
			
	
		Score = 0;


	}
	
	// Update is called once per frame
	void Update () 
	{
		// Only the press frame counts, so holding the button swaps once.
		if (Input.GetMouseButtonDown(0))


		{
			if (Score < 10) {
				FirstPhaseControl ();
			} 
			if (Score >= 10 && Score < 30) {
				SecondPhaseControl (); 
			}
			if (Score >= 30) {
				LastPhaseControl();
			}

		}

		GameOverIsActive = Camera.main.GetComponent<GameOverManager> ().GameOverLose;


		FuzeActivation ();

		//PLAYER PREF SCORE
		if (PlayerPrefs.GetInt ("BestScore") < Score) {
			// PlayerPrefs.GetInt returns 0 for a missing key, so the first positive score is
			// stored.
			PlayerPrefs.SetInt ("BestScore", Score); 
		}



	}
		


		public void FirstPhaseControl()
		{

		// Swaps values 2 and 3 wherever they sit; First stops a 2 just turned into 3 from being
		// turned back by the next check. [1,2,3,4] becomes [1,3,2,4], and a second tap restores
		// it.
		for (int i = 0; i < ShipOrder.Count; i++) 
		{
			bool First = true;
			if (ShipOrder [i] == 2) {
				ShipOrder [i] = 3;
				First = false;
			} 
			if (ShipOrder [i] == 3) {
				if (First == true) {
					ShipOrder [i] = 2;
				}
			}
		}


		}

		public void SecondPhaseControl()
		{


			// A tap left of world x 0 swaps 2 and 3, one right of it swaps 3 and 4; a tap exactly
			// at 0 does nothing.
			if (Camera.main.ScreenToWorldPoint (Input.mousePosition).x < 0) 
			{
			for (int i = 0; i < ShipOrder.Count; i++) 
			{
				bool First = true;
				if (ShipOrder [i] == 2) {
					ShipOrder [i] = 3;
					First = false;
				} 
				if (ShipOrder [i] == 3) {
					if (First == true) {
						ShipOrder [i] = 2;
					}
				}
			}


			}

			if (Camera.main.ScreenToWorldPoint (Input.mousePosition).x > 0) 
			{
				for (int i = 0; i < ShipOrder.Count; i++) 
				{
					bool First = true;
					if (ShipOrder [i] == 3) {
						ShipOrder [i] = 4;
						First = false;
					} 
					if (ShipOrder [i] == 4) {
						if (First == true) {
							ShipOrder [i] = 3;
						}
					}
				}

			}
		}

		public void LastPhaseControl()
		{
		

				// Three tap zones split at x -0.66189 and 0.62814 swap 1/2, 2/3 and 3/4 from left
				// to right; a tap exactly on a split does nothing.
				if (Camera.main.ScreenToWorldPoint (Input.mousePosition).x < -0.66189f ) 
				{
					for (int i = 0; i < ShipOrder.Count; i++) 
					{
						bool First = true;
						if (ShipOrder [i] == 1) {
							ShipOrder [i] = 2;
							First = false;
						} 
						if (ShipOrder [i] == 2) {
							if (First == true) {
								ShipOrder [i] = 1;
							}
						}
					}
				}
				
					if (Camera.main.ScreenToWorldPoint (Input.mousePosition).x < 0.62814f) {
						if (Camera.main.ScreenToWorldPoint (Input.mousePosition).x > -0.66189f) {
						for (int i = 0; i < ShipOrder.Count; i++) {
								bool First = true;
								if (ShipOrder [i] == 2) {
									ShipOrder [i] = 3;
									First = false;
								} 
								if (ShipOrder [i] == 3) {
									if (First == true) {
										ShipOrder [i] = 2;
									}
								}
							}
							
					}
					}

					if (Camera.main.ScreenToWorldPoint (Input.mousePosition).x > 0.62814f) {

						for (int i = 0; i < ShipOrder.Count; i++) {
							bool First = true;
							if (ShipOrder [i] == 3) {
								ShipOrder [i] = 4;
								First = false;
							} 
							if (ShipOrder [i] == 4) {
								if (First == true) {
									ShipOrder [i] = 3;
								}
							}
						}
					}

				
		}

	public void FuzeActivation()
	{
		// Ships 1 and 2 and spawning start once the camera has risen to y -0.1. Spawning is switched
		// on only as the ships come up, so a tutorial can hold it off.
		if (Camera.main.transform.position.y >= -0.1f) 
		if (GameOverIsActive == false) {
			if (Ships [1].activeSelf == false)
				AssetSpawn.GetComponent<ObstaclesSpawn> ().enabled = true; 
			Ships [1].SetActive (true);
			Ships [2].SetActive (true);
			Camera.main.GetComponent<UIManager>().UI_Score.SetActive (true); 
		}
		// Ships 0 and 3 join by phase: two ships below 10, ship 3 from 10, ship 0 from 30.
		if (Score < 10) 
		{
			if (GameOverIsActive == false) 
			{
				Ships [0].SetActive (false); 
				Ships [3].SetActive (false); 
			}
		}
		if (Score >= 10)
		if (Score < 30) 
		{
			if (GameOverIsActive == false) 
			{
				Ships [0].SetActive (false); 
				Ships [3].SetActive (true); 
			}
		}

		if (Score >= 30)
		if (GameOverIsActive == false) 
		{
			Ships [0].SetActive (true); 
		}
	}

	public void ResetShipOrder() 
	{
		// Needs ShipOrder to hold at least four entries, as Start ensures by appending 1 to 4.
		ShipOrder [0] = 1;
		ShipOrder [1] = 2;
		ShipOrder [2] = 3;
		ShipOrder [3] = 4; 
	}

}
