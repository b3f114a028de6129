using UnityEngine;

public class TestRing : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves one world unit per frame with no deltaTime, so the fall speed depends on frame
        // rate.
        transform.position = new Vector3(transform.position.x, transform.position.y - 1, transform.position.z);

    }
}
