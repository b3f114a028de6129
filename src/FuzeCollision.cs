/*
 * Reacts to what a ship's trigger touches. A ring-tagged object adds a point. Any other tag except
 * "Fuze" ends the game and increments a games counter in PlayerPrefs. The named star adds a stored
 * coin, shows an indicator and is destroyed. Sound and haptics fire only when their stored
 * preference reads false.
 */
using UnityEngine;

public class FuzeCollision : MonoBehaviour
{
    public string RingName;
    public string StarName;
    public GameObject GameOver;
    public GameObject StarIndicator;
    public AudioClip Pop;
    public AudioClip StarUp;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
 
    private void OnTriggerEnter(Collider Col)
    {
        // Every branch requires GameOverLose to be false, so nothing scores or counts after the
        // loss.
        if (Col.gameObject.tag == RingName && GameOver.GetComponent<GameOverManager>().GameOverLose == false)
        {
            Camera.main.GetComponent<OrderManage>().Score += 1;
            if (PlayerPrefsX.GetBool("SoundPref") == false)
            {
                GetComponent<AudioSource>().clip = Pop;
                GetComponent<AudioSource>().Play();
            }

        }
        else if (Col.gameObject.tag != RingName && Col.gameObject.tag != "Fuze" && GameOver.GetComponent<GameOverManager>().GameOverLose == false)
        {
            GameOver.GetComponent<GameOverManager>().GameOverLose = true;
            PlayerPrefs.SetInt("GamesCounter", PlayerPrefs.GetInt("GamesCounter") + 1);
            if (PlayerPrefsX.GetBool("HapticPref") == false)
            {
                iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.Failure);
            }
        }

        // This check runs after the loss branch, so a star whose tag is neither RingName nor
        // "Fuze" sets GameOverLose first and is then not collected.
        if (Col.gameObject.name == StarName && GameOver.GetComponent<GameOverManager>().GameOverLose == false)
        {
            PlayerPrefs.SetInt("StarsCoins", PlayerPrefs.GetInt("StarsCoins") + 1);
            if (PlayerPrefsX.GetBool("HapticPref") == false)
            {
                iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.ImpactMedium);
            }

            if (PlayerPrefsX.GetBool("SoundPref") == false)
            {
                
                GetComponent<AudioSource>().clip = StarUp;
                GetComponent<AudioSource>().Play();
            }
            
            // The indicator appears 0.2 units right of the ship and 1 unit lower on z.
            Instantiate(StarIndicator, new Vector3(transform.position.x + 0.2f, transform.position.y, transform.position.z -1f),
            transform.rotation);
            Destroy(Col.gameObject);
        }
    }
}
