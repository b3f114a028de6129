using UnityEngine;

public class BGMovements : MonoBehaviour
{
    [SerializeField]
    public float Speed;
    GameObject Spawner;

    // Start is called before the first frame update
    void Start()
    {
        Spawner = GameObject.Find("Assetspawn");
    }

    // Update is called once per frame
    void Update()
    {
        // Speed is scaled by the spawner's Globalspeed, so decor stops moving once game over sets
        // it to 0.
        transform.Translate(new Vector3(0, -1, 0) * Speed * Spawner.GetComponent<BGspawn>().Globalspeed * Time.deltaTime);

        if (transform.position.y < -5.3f)
        {
            Destroy(gameObject);
        }
    }
}
