/*
 * Spins this UI element about z at Rotspeed degrees per second while circling its starting
 * anchored position; radius is scaled by 1000, so 0.2 gives a 200-unit circle, and Delta shifts
 * the starting angle.
 */
using UnityEngine;

public class UIRotation : MonoBehaviour {
	
	public float Rotspeed;

	public float CircleSpeed = 2 * Mathf.PI / 5; // 5 sec
	public float radius = 0.2f;

	private Vector3 BasePosition;
	private float angle;

	public float Delta;

	// Use this for initialization
	void Start () 
	{
		BasePosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
	}
	
	// Update is called once per frame
	void Update () 

	{
		transform.Rotate (Vector3.forward * Time.deltaTime * Rotspeed);

		angle += CircleSpeed * Time.deltaTime;

		var offset = new Vector3 (Mathf.Cos (angle + Delta) * radius * 1000, Mathf.Sin (angle + Delta) * radius * 1000);
		gameObject.GetComponent<RectTransform>().anchoredPosition = BasePosition + offset;
	}
}
