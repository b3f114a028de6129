/*
 * Spawns ring obstacles and star coins at fixed horizontal lanes in front of this object, in three
 * phases chosen each frame from the score held by the main camera's OrderManage (below 10, 10 to
 * 29, 30 and up). Update picks the phase and drives the shared speed GlobalSpeedObs along an
 * arctangent curve of SpeedTimer. On entering the second and last phases it first holds a
 * two-second warp, with speed pinned at 2 and UI_Warp shown. Each phase method counts TimeLeft
 * down, spawns one ring when it runs out, and every few spawns adds a star coin in a lane other
 * than the ring's; the next interval is then derived from the current speed.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObstaclesSpawn : MonoBehaviour 
{
	public List<GameObject> RingAsset; 

	/// <summary>
	/// Lane x positions used by the first and last phases; the second phase draws its lanes from
	/// SecondObstaclePos instead.
	/// </summary>
	public List<float> GlobalObstaclePos;
	public List<float> SecondObstaclePos;
	private float RandXPos;

	//Ring/Pillars spawn time reference
	public float Timer=2; 
	/// <summary>
	/// Warp countdown for the last phase, as Timer is for the second; both go back to 2 while the
	/// game is lost.
	/// </summary>
	public float Timer2=2;
	/// <summary>
	/// Seconds until the next ring, shared by all three phase methods, so the countdown carries
	/// across a phase change.
	/// </summary>
	public float TimeLeft; 

	//StarCoinAsset
	public List<GameObject> StarCoinAsset;
	public float StarTimeLeft;

	//the user's score
	private int Score;

	//the Global speed of everything(obstacle and road included)
	[Range(0,2)]
	public float GlobalSpeedObs; 
	//the speed timer
	public float SpeedTimer;
	/// <summary>
	/// Spawns since the last star coin; a coin is added once this exceeds a random threshold.
	/// </summary>
	public int StarCounter;

	public GameObject UI_Warp;

	// Use this for initialization
	void Start () {

		SpeedTimer = 4;
		StarCounter = 0; 

		// With GlobalSpeedObs at 0 the first ring waits 2 seconds; at 1 it waits 1.
		TimeLeft = 1 + (1 - GlobalSpeedObs); 
		UI_Warp.SetActive (false);

	}

	// Update is called once per frame
	void Update () {
		
		SpeedTimer += Time.deltaTime;
		Score = Camera.main.GetComponent<OrderManage> ().Score; 

		if (Camera.main.GetComponent<GameOverManager> ().GameOverLose == false) 
		{
			if (Score < 10) 
			{
				ObstaclesSpawnFirstPhaseMethod (); 
				// 2 * Rad2Deg / 180 equals 2/π, so speed rises from 0 toward 1 without reaching
				// it; at SpeedTimer 2.5, atan(1) = π/4 gives 0.5.
				GlobalSpeedObs = 2 * Mathf.Rad2Deg/180 * Mathf.Atan (0.4f * SpeedTimer);//Atan curve (speed increase)

			}
			else if (Score >=10 && Score <30 ) 
			{
				if (Timer>0) 
				{
					Timer -= Time.deltaTime;
					// Pinned every frame of the warp, with SpeedTimer held at 2, so the curve
					// resumes near 0.43 (atan(0.8) · 2/π) once Timer runs out.
					GlobalSpeedObs = 2f;
					SpeedTimer = 2f;
					UI_Warp.SetActive (true); 
				}
				if (Timer<=0) 
				{
					ObstaclesSpawnSecondPhaseMethod ();
					GlobalSpeedObs = 2 * Mathf.Rad2Deg/180 * Mathf.Atan (0.4f * SpeedTimer);//Atan curve (speed increase)
					UI_Warp.SetActive (false); 
				}

				} 
				else if (Score >=30) 
				{
					if (Timer2>0) 
					{
						Timer2 -= Time.deltaTime;
						GlobalSpeedObs = 2f;
						SpeedTimer = 2f;
						UI_Warp.SetActive (true); 
					}
					if (Timer2<=0) 
					{
						ObstaclesSpawnLastPhaseMethod ();
						// The gentler 0.3 slope restarts near 0.34 after the warp (atan(0.6) ·
						// 2/π) and climbs more slowly than in the earlier phases.
						GlobalSpeedObs = 2 * Mathf.Rad2Deg/180 * Mathf.Atan (0.3f * SpeedTimer);//Atan curve (speed increase)
						UI_Warp.SetActive (false); 
					}

			}
		}
		else
		{
			// Rearmed while the game is lost, so each warp plays again the next time its phase is
			// entered.
			Timer = 2;
			Timer2 = 2; 
			SpeedTimer = 1.5f;
			// Integer Random.Range(3, 10) yields 3 to 9, added to one and a half times TimeLeft.
			StarTimeLeft = TimeLeft+ Random.Range (3, 10)+TimeLeft/2f;
			GlobalSpeedObs = 2f;
		}
	}
		
	public void ObstaclesSpawnFirstPhaseMethod()
	{
		TimeLeft -= Time.deltaTime;
		if (TimeLeft <0) 
		{
			// The upper bound is exclusive, so the threshold is 2 to 7 spawns.
			int ShiftNumber = Random.Range (2, 8);

			// The first and last positions are never drawn here.
			int RandomTarget = Random.Range (1, GlobalObstaclePos.Count - 1); 
			// The ring prefab index is drawn over the same range as the lane, 1 to
			// GlobalObstaclePos.Count - 2.
			int RandomObstaclesAsset = Random.Range (1, GlobalObstaclePos.Count - 1);
			RandXPos = GlobalObstaclePos [RandomTarget]; 


			Instantiate (RingAsset[RandomObstaclesAsset],new Vector3 (RandXPos, transform.position.y, transform.position.z), transform.rotation);
			if (StarCounter > ShiftNumber) 
			{
				int RandomNegativeTarget=Random.Range (1, GlobalObstaclePos.Count - 1);
				// With four lanes the draw gives only 1 or 2, so the coin takes whichever of those
				// the ring left free; a ring in lane 1 puts the coin in lane 2.
				if (RandomTarget == 1) 
				{
					RandomNegativeTarget = 2; 
				} 
				else
					if (RandomTarget == 2) 
				{
					RandomNegativeTarget = 1; 
				}

				int RandomNegativeAsset = Random.Range(1,GlobalObstaclePos.Count - 1);
				// The coin prefab index mirrors the ring's the same way, 1 and 2 swapping.
				if (RandomObstaclesAsset == 1) 
				{
					RandomNegativeAsset = 2; 
				} 
				else
					if (RandomObstaclesAsset == 2) 
				{
					RandomNegativeAsset = 1; 
				}
				RandXPos = GlobalObstaclePos [RandomNegativeTarget];
				Instantiate (StarCoinAsset [RandomNegativeAsset],new Vector3 (RandXPos,transform.position.y,transform.position.z),transform.rotation);
				StarCounter = 0;
			}

			// Speed 0.5 gives a 1.5-second interval and speed 0.8 gives 1.2 seconds.
			TimeLeft = 1 + (1 - GlobalSpeedObs); 
			StarCounter++;
		}
	}

	public void ObstaclesSpawnSecondPhaseMethod()
	{
		// Drawn each frame but used only when a ring spawns; 2 to 5 here, shorter gaps between
		// coins than in the first phase.
		int ShiftNumber = Random.Range (2, 6);
		TimeLeft -= Time.deltaTime;
		if (TimeLeft <0) 
		{

			int RandomTarget = Random.Range (0, SecondObstaclePos.Count); 
			// The index starts at 1, so RingAsset[0] never appears in this phase.
			int RandomObstaclesAsset = Random.Range (1, RingAsset.Count);

			RandXPos = SecondObstaclePos [RandomTarget]; 

			Instantiate (RingAsset[RandomObstaclesAsset],new Vector3 (RandXPos, transform.position.y, transform.position.z), transform.rotation);

			if (StarCounter > ShiftNumber) 
			{
				int RandomNegativeTarget = Random.Range(0,SecondObstaclePos.Count);
				// Keeps the coin off the ring's lane: with three lanes, ring 0 gives coin 1 or 2,
				// ring 1 gives 0 or 2 evenly, ring 2 gives 0 or 1.
				if (RandomTarget == 0) 
				{
					RandomNegativeTarget = Random.Range(1,SecondObstaclePos.Count); 
				} 
				else if (RandomTarget == 1) 
				{ 
					if (Random.value < 0.5f) 
					{
						RandomNegativeTarget = 2; 
					} 
					else 
					{
						RandomNegativeTarget = 0; 
					}
				}
				else if (RandomTarget == 2) 
				{
					 RandomNegativeTarget = Random.Range(0,SecondObstaclePos.Count-1);
				}

				int RandomNegativeAsset = Random.Range(1,RingAsset.Count);
				// Same scheme for the coin prefab: ring asset 1 gives 2 upward, 2 gives 1 or 3, 3
				// gives 1 to Count - 2; the result indexes StarCoinAsset.
				if (RandomObstaclesAsset == 1) 
				{
					RandomNegativeAsset = Random.Range(2,RingAsset.Count); 
				} 
				else if (RandomObstaclesAsset == 2)
				{
					if (Random.value < 0.5f) 
					{
						RandomNegativeAsset = 1; 
					} 
					else 
					{
						RandomNegativeAsset = 3; 
					}

				}
				else if(RandomObstaclesAsset == 3)
				{
					RandomNegativeAsset = Random.Range (1,RingAsset.Count-1);
				}
				RandXPos = SecondObstaclePos [RandomNegativeTarget];
				Instantiate (StarCoinAsset[RandomNegativeAsset],new Vector3 (RandXPos, transform.position.y, transform.position.z), transform.rotation);
				StarCounter = 0;
			}
			TimeLeft = 1 + (1 - GlobalSpeedObs); 
			StarCounter++;
		}
	}
		

	public void ObstaclesSpawnLastPhaseMethod()
	{
		int ShiftNumber = Random.Range (2, 6);
		TimeLeft -= Time.deltaTime;
		if (TimeLeft <0) 
		{
			// This phase draws over every lane and every ring prefab, index 0 included.
			int RandomTarget = Random.Range (0, GlobalObstaclePos.Count); 
			int RandomObstaclesAsset = Random.Range (0, RingAsset.Count);
			RandXPos = GlobalObstaclePos [RandomTarget]; 


			Instantiate (RingAsset[RandomObstaclesAsset],new Vector3 (RandXPos, transform.position.y, transform.position.z), transform.rotation);


			if (StarCounter > ShiftNumber) 
			{
				int RandomNegativeTarget=Random.Range (0, GlobalObstaclePos.Count);
				// Separate ifs move the coin off the ring's lane for rings 0 to 3: 0 gives 1 or 2,
				// 1 gives 2, 2 gives 0, 3 gives 0 or 1; any other ring lane keeps the draw above.
				if (RandomTarget == 0) 
				{
					RandomNegativeTarget = Random.Range(1,3);
				} 

				if (RandomTarget == 1) 
				{
					RandomNegativeTarget = Random.Range (2,3); 
				}

				if (RandomTarget == 2) 
				{
					RandomNegativeTarget = Random.Range (0,1); 
				}
				if (RandomTarget == 3) 
				{
					RandomNegativeTarget = Random.Range (0,2); 
				}

				int RandomNegativeAsset = Random.Range(1,RingAsset.Count);
				// The coin prefab follows the same table keyed on the ring prefab index: 0 gives 1
				// or 2, 1 gives 2, 2 gives 0, 3 gives 0 or 1.
				if (RandomObstaclesAsset == 0) 
				{
					RandomNegativeAsset = Random.Range(1,3); 
				} 
				if (RandomObstaclesAsset == 1) 
				{
					RandomNegativeAsset = Random.Range(2,3); 
				}

				if(RandomObstaclesAsset == 2)
				{
					RandomNegativeAsset = Random.Range (0,1);
				}
				if(RandomObstaclesAsset == 3)
				{
					RandomNegativeAsset = Random.Range (0,2);
				}

				RandXPos = GlobalObstaclePos [RandomNegativeTarget];
				Instantiate (StarCoinAsset[RandomNegativeAsset],new Vector3 (RandXPos, transform.position.y, transform.position.z), transform.rotation);
				StarCounter = 0;
			}
			TimeLeft = 1 + (1 - GlobalSpeedObs); 
			StarCounter++;
		}
	}

}
