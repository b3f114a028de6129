using UnityEngine;

public class UIMouv : MonoBehaviour {

	private float ypos;

	// Use this for initialization
	void Start () {
		// The starting height is kept so the bob swings around it rather than drifting.
		ypos = gameObject.GetComponent<RectTransform> ().anchoredPosition.y;
	}
	
	// Update is called once per frame
	void Update () {
		// Bobs up and down by 10 units, taking about 6.28 seconds per full cycle of Time.time.
		gameObject.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (gameObject.GetComponent<RectTransform>().anchoredPosition.x , ypos + Mathf.Sin (Time.time) * 10);
	}
		
}
