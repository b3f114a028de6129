/*
 * Drops and spins the ball each frame, destroying it below y -6.
 */
using UnityEngine;

public class BallMouv : MonoBehaviour
{
    public float Speed;
    public  GameObject WCScript;

    void Start()
    {
        WCScript = GameObject.Find("WorldCupScript");

    }

    void Update()
    {
        transform.Translate(new Vector3(0, -1, 0) * Speed * Time.deltaTime,Space.World);
        transform.Rotate(0, 0, 5);
        if (transform.position.y < -6)
        {
            // Clears WorldCupEvent's GoalTime before removal, which relies on the WorldCupScript
            // object having been found in Start.
            WCScript.GetComponent<WorldCupEvent>().GoalTime = false;
            Destroy(gameObject);
        }
    }
}
