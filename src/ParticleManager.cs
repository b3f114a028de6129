using UnityEngine;

public class ParticleManager : MonoBehaviour {

	public GameObject particle; 

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () {

		// The particle is shown only in the range where y is below -21 and hidden once y exceeds
		// 8; in between its state is left as it was.
		if (gameObject.transform.position.y > 8)
		{
			particle.SetActive (false);
		}


		if (gameObject.transform.position.y < -21)
		{
			particle.SetActive (true);
		}
	}
}
