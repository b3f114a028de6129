/*
 * Moves one ship toward one of four lane slots chosen by OrderManage.ShipOrder[ShipPosition],
 * adding jitter. Each frame the ship is drawn at Baseposition plus a random offset, then
 * Baseposition is damped from that jittered point toward the slot. Score picks the slot set, and
 * entering the 10 and 30 bands disables the collider for two seconds. On a loss the slots rise by
 * 11 in y and the timers refill.
 */
using UnityEngine;

public class FuzeMouv : MonoBehaviour
{
   
    public Vector3 Baseposition;
    public int ShipPosition;
    public float MoveSpeed;
    private int Score;
    private float GameOverDelta;
    float Timer = 2f;
    float Timer2 = 2f;



    public float amount = 1f;
   


    // create a new velocity variable
    private Vector3 velocity = Vector3.zero;



    // Start is called before the first frame update
    void Start()
    {
        // The object hides itself right after recording its position and stays inactive until
        // something enables it.
        Baseposition = transform.position;
gameObject.SetActive(false);
    }


    // Update is called once per frame
    void Update()
    {

        // With amount 1, the ship can sit up to one unit away from Baseposition in any direction.
        transform.position = Baseposition + (Random.insideUnitSphere * amount);


        Score = Camera.main.GetComponent<OrderManage>().Score;
        if (Camera.main.GetComponent<GameOverManager>().GameOverLose == true)
        {
            // The target y moves from -2.867 to 8.133, sending the ship up out of the lane.
            GameOverDelta = 11f;
            Timer = 2f;
            Timer2 = 2f;
        }
        else
        {
            GameOverDelta = 0f;
        }
        if (Score < 10)
        {
           
            GlobalPhasePos();
            GetComponent<BoxCollider>().enabled = true;
        }

        if (Score >= 10 && Score < 30)
        {
            SecondPhasePos();
            // Timer runs down once per run, so ring and star hits are ignored during the two
            // seconds that BGspawn holds its speed burst at score 10.
            if (Timer > 0)
            {
                GetComponent<BoxCollider>().enabled = false;
                Timer -= Time.deltaTime;

            }
            if(Timer <= 0 && GetComponent<BoxCollider>().enabled == false)
            {
                GetComponent<BoxCollider>().enabled = true;
            }
        }

        if (Score >= 30)
        {
            GlobalPhasePos();

            if (Timer2 > 0)
            {
                GetComponent<BoxCollider>().enabled = false;
                Timer2 -= Time.deltaTime;

            }
            if (Timer2 <= 0 && GetComponent<BoxCollider>().enabled == false)
            {
                GetComponent<BoxCollider>().enabled = true;
            }
        }

        

        
    }

    // Create custom Set Position method
    public void GlobalPhasePos()
    {
        // if the ship number is 1 then move it to the first position
        if (Camera.main.GetComponent<OrderManage>().ShipOrder[ShipPosition] == 1)
        {
            // The smoothing time is Time.deltaTime × MoveSpeed; at 60 fps with MoveSpeed 10 it is
            // about 0.17 s. A ShipOrder value outside 1 to 4 leaves Baseposition unchanged.
            // velocity is shared with SecondPhasePos.
            Baseposition = Vector3.SmoothDamp(transform.position, new Vector3(-1.9161f, -2.867f + GameOverDelta, -0.001327f), ref velocity, (Time.deltaTime * MoveSpeed));
        }

        // if the ship number is 2 then move it to the second position
        if (Camera.main.GetComponent<OrderManage>().ShipOrder[ShipPosition] == 2)
        {
             Baseposition = Vector3.SmoothDamp(transform.position, new Vector3(-0.66189f, -2.867f + GameOverDelta, -0.001327f), ref velocity, (Time.deltaTime * MoveSpeed));
        }
        
        // if the ship number is 3 then move it to the third position
        if (Camera.main.GetComponent<OrderManage>().ShipOrder[ShipPosition] == 3)
        {
             Baseposition = Vector3.SmoothDamp(transform.position, new Vector3(0.62814f, -2.867f + GameOverDelta, -0.001327f), ref velocity, (Time.deltaTime * MoveSpeed));
        }
        
        // if the ship number is 4 then move it to the fourth position
        if (Camera.main.GetComponent<OrderManage>().ShipOrder[ShipPosition] == 4)
        {
             Baseposition = Vector3.SmoothDamp(transform.position, new Vector3(1.9361f, -2.867f + GameOverDelta, -0.001327f), ref velocity, (Time.deltaTime * MoveSpeed));
        }
    }

    /// <summary>
    /// Tighter slot set used for scores 10 to 29: x at -1.9161, -1.32, 0 and 1.32, against -1.9161,
    /// -0.66189, 0.62814 and 1.9361 in GlobalPhasePos.
    /// </summary>
    public void SecondPhasePos()
    { 
        if (Camera.main.GetComponent<OrderManage>().ShipOrder[ShipPosition] == 1)
        {
            Baseposition = Vector3.SmoothDamp(transform.position, new Vector3(-1.9161f, -2.867f + GameOverDelta, -0.001327f), ref velocity, (Time.deltaTime * MoveSpeed));
        }

        if (Camera.main.GetComponent<OrderManage>().ShipOrder[ShipPosition] == 2)
        {
            Baseposition = Vector3.SmoothDamp(transform.position, new Vector3(-1.32f, -2.867f + GameOverDelta, -0.001327f), ref velocity, (Time.deltaTime * MoveSpeed));
        }

        if (Camera.main.GetComponent<OrderManage>().ShipOrder[ShipPosition] == 3)
        {
            Baseposition = Vector3.SmoothDamp(transform.position, new Vector3(0f, -2.867f + GameOverDelta, -0.001327f), ref velocity, (Time.deltaTime * MoveSpeed));
        }

        if (Camera.main.GetComponent<OrderManage>().ShipOrder[ShipPosition] == 4)
        {
            Baseposition = Vector3.SmoothDamp(transform.position, new Vector3(1.32f, -2.867f + GameOverDelta, -0.001327f), ref velocity, (Time.deltaTime * MoveSpeed));
        }
    }
}
