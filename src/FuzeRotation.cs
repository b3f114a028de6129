/*
 * Spins the object about its z axis at Rotspeed degrees per second while moving it in a circle of
 * the given radius around its starting position, keeping its z.
 */
using UnityEngine;

public class FuzeRotation : MonoBehaviour
{
    public float Rotspeed;
    private Vector3 BasePosition;
    /// <summary>
    /// 0.4π radians per second gives one full circle every 5 seconds.
    /// </summary>
    public float CircleSpeed = Mathf.PI * .4f;
    public float radius = .2f;
    private float angle;
    /// <summary>
    /// Phase offset in radians added to the angle; for example, π starts the object on the opposite
    /// side of the circle.
    /// </summary>
    public float Delta;
    public bool test;
    // Start is called before the first frame update

    private void Start()
    {
        BasePosition = transform.position;
    }
    void Update()
    {
        
        transform.Rotate(Vector3.forward * Time.deltaTime * Rotspeed);

        angle += CircleSpeed * Time.deltaTime;
        float offsetx = Mathf.Cos(angle+Delta) * radius;
        float offsety = Mathf.Sin(angle+Delta) * radius;
        transform.position = new Vector3(BasePosition.x + offsetx, BasePosition.y + offsety,
            transform.position.z);



    }
}
