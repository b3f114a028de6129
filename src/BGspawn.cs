/*
 * Drives the scene's shared scroll speed and spawns three decor prefabs on random timers. Each
 * frame it reads the score from OrderManage and the loss flag from GameOverManager on the main
 * camera. It spawns decor only while Globalspeed is above 0.1, then recomputes Globalspeed from
 * SpeedTimer. BGMovements multiplies its own motion by Globalspeed.
 */
using System.Collections.Generic;
using UnityEngine;

public class BGspawn : MonoBehaviour
{
    
    /// <summary>
    /// One-shot countdown for the 2-second burst at score 10, with Timer2 doing the same at score
    /// 30. Both are refilled only on a loss, so each run gets one burst of each.
    /// </summary>
    private float Timer = 2f;
    private float Timer2 = 2f;
    public List<GameObject> DecorAsset;
    public List<float> RandStart;
    public List<float> RandEnd;
    public List<float> TimeLeft;
    public float RandDeltaXPos;
    [Range(0f, 1.2f)]
    public float Globalspeed;
    private float SpeedTimer ;
    private int Score;

    // Start is called before the first frame update
    void Start()
    {
        SpeedTimer = 6f  ;
    }

    // Update is called once per frame
    void Update()
    {
        Score = Camera.main.GetComponent<OrderManage>().Score;

        // Spawning uses last frame's speed, because Globalspeed is recomputed below.
        if (Globalspeed > 0.1f)
        {
            DecorSpawnMethod(0);
            DecorSpawnMethod(1);
            DecorSpawnMethod(2);
                  
        }

        if (Camera.main.GetComponent<GameOverManager>().GameOverLose == true)
        {
            Globalspeed = 0f;
            Timer = 2f;
            Timer2 = 2f;
            SpeedTimer = 6f;
        }
        else if (Camera.main.GetComponent<GameOverManager>().GameOverLose == false)
        {
            if (Score > 0)
            {
                SpeedTimer += Time.deltaTime;
            }

            if (Score < 10)
            {
                // The arctangent curve rises toward 0.6 as SpeedTimer grows. At the starting value
                // of 6, atan(2.4) ≈ 1.176, so 0.637 × 1.176 × 0.6 ≈ 0.45. SpeedTimer only advances
                // once Score is above zero.
                Globalspeed = (2 / Mathf.PI) * Mathf.Atan(0.4f*SpeedTimer) * 0.6f;
            }

            if (Score >= 10 && Score < 30)
            {
                if (Timer > 0)
                {
                    Timer -= Time.deltaTime;
                    // Holding speed at 2.0 while pinning SpeedTimer at 6 means the curve resumes
                    // near 0.45 when the burst ends.
                    Globalspeed = 2.0f;
                    SpeedTimer = 6f;
                }
                if (Timer <= 0f)
                {
                    Globalspeed = (2 / Mathf.PI) * Mathf.Atan(0.4f*SpeedTimer) * 0.6f;                   
                }
            }

            if (Score >= 30)
            {
                if (Timer2 > 0)
                {
                    Timer2 -= Time.deltaTime;
                    Globalspeed = 2.0f;
                    SpeedTimer = 6f;
                }
                if (Timer2 <= 0f)
                {
                    Globalspeed = (2 / Mathf.PI) * Mathf.Atan(0.3f*SpeedTimer) * 0.6f;
                }
            }
        }
        else
        {
            Globalspeed = 0.6f;
        }
    }

   /// <summary>
   /// DecorAsset, RandStart, RandEnd and TimeLeft are indexed together, so each list needs entries
   /// 0 to 2. A copy is placed at the prefab's own position, shifted up to 3.8 units in x. The next
   /// delay is drawn between RandStart and RandEnd, with the upper bound 0.1 lower during a burst.
   /// </summary>
   public void DecorSpawnMethod(int DecorIndex)
    {
        TimeLeft[DecorIndex] -= Time.deltaTime;
        if (TimeLeft[DecorIndex] < 0f)
        {
            RandDeltaXPos = Random.Range(-3.8f, 3.8f);
            Instantiate(DecorAsset[DecorIndex], new Vector3(DecorAsset[DecorIndex].transform.position.x + RandDeltaXPos,
                DecorAsset[DecorIndex].transform.position.y, DecorAsset[DecorIndex].transform.position.z),
                DecorAsset[DecorIndex].transform.rotation);
            
            if(Globalspeed >= 2f)
            {
                TimeLeft[DecorIndex] = Random.Range(RandStart[DecorIndex], RandEnd[DecorIndex]-0.1f);
            }
            else 
            {
                TimeLeft[DecorIndex] = Random.Range(RandStart[DecorIndex], RandEnd[DecorIndex]);
            }
        }
        
    }
    
}
