/*
 * Moves the ring down each frame, scaled by the spawner's shared GlobalSpeedObs, and destroys it
 * below y -6.
 */
using UnityEngine;

public class RingMouv : MonoBehaviour
{
    public float Speed;
    private GameObject Spawner;
    void Start()
    {
        Spawner = GameObject.Find("Assetspawn");
    }

    void Update()
    {
        transform.Translate(new Vector3(0, -1, 0) * Speed * Spawner.GetComponent<ObstaclesSpawn>().GlobalSpeedObs* Time.deltaTime);
        if (transform.position.y < -6)
        {
            Destroy(gameObject);
        }
    }
}
