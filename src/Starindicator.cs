/*
 * Moves this object up 1.75 units per second and destroys it once its y passes -2.
 */
using UnityEngine;

public class Starindicator : MonoBehaviour 
{
	private void Start()
	{
		
	}
	private void Update () {
		transform.Translate (new Vector3 (0, 1, 0)*1.75f* Time.deltaTime);
		if(transform.position.y > -2)
		{
			Destroy(gameObject);
		}
	}
}
