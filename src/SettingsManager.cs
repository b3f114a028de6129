/*
 * Keeps the sound, music and haptic toggles in step with stored preferences and their button
 * sprites. Each flag is true when its feature is off. Start loads the flags through PlayerPrefsX,
 * Update reapplies sprites and the AudioManage mute every frame, and the three public toggle
 * methods flip a flag and save it. Only the sound flag mutes AudioManage's AudioSource here; the
 * music flag changes only its sprite.
 */
using UnityEngine;
using UnityEngine.UI; 

public class SettingsManager : MonoBehaviour {
	public GameObject AudioManage; 

	//Audio settings
	public GameObject UI_AudioSettings;
	public GameObject UI_MusicSettings;
	


	//Vibration settings
	public bool SoundIsntActive;
	public  bool HapticIsntActive;
	public bool MusicIsntActive;

	//Sprites
	public Sprite HapticActive;
	public Sprite HapticNotActive;

	public Sprite SoundActive ;
	public Sprite SoundNotActive ;

	public Sprite MusicActive;
	public Sprite MusicNotActive;

	

	private void Start()
	{
		SoundIsntActive = PlayerPrefsX.GetBool("SoundPref");
		HapticIsntActive = PlayerPrefsX.GetBool("HapticPref");
		MusicIsntActive = PlayerPrefsX.GetBool("MusicPref");
		if (!SoundIsntActive) {
			UI_AudioSettings.GetComponent<Image> ().sprite = SoundActive;
			AudioManage.GetComponent<AudioSource> ().mute = false; 
		}
		if (SoundIsntActive) {
			UI_AudioSettings.GetComponent<Image> ().sprite = SoundNotActive;
			AudioManage.GetComponent<AudioSource> ().mute = true; 
		}


		if (!MusicIsntActive) {
			UI_MusicSettings.GetComponent<Image> ().sprite = MusicActive;

			}
		if (MusicIsntActive) {
			UI_MusicSettings.GetComponent<Image> ().sprite = MusicNotActive;
		}






	}

	private void Update () 
	{
		
		// The haptic button is the Image on this object, unlike the sound and music buttons.
		if (!HapticIsntActive) {
			GetComponent<Image> ().sprite = HapticActive;
		
		}
		if (HapticIsntActive) {
			GetComponent<Image> ().sprite = HapticNotActive;

		}

		if (!SoundIsntActive) {
			UI_AudioSettings.GetComponent<Image> ().sprite = SoundActive;
			AudioManage.GetComponent<AudioSource> ().mute = false; 
		}
		if (SoundIsntActive) {
			UI_AudioSettings.GetComponent<Image> ().sprite = SoundNotActive;
			AudioManage.GetComponent<AudioSource> ().mute = true; 
		}


		if (!MusicIsntActive) {
			UI_MusicSettings.GetComponent<Image> ().sprite = MusicActive;

		}
		if (MusicIsntActive) {
			UI_MusicSettings.GetComponent<Image> ().sprite = MusicNotActive;
		}


	}

	public void HapticSettings()
	{ 
		// The inverted flag is what gets saved, so true in HapticPref means haptics off; the
		// success feedback fires only when haptics are switched back on.
		HapticIsntActive = !HapticIsntActive;
		if (!HapticIsntActive) {
			PlayerPrefsX.SetBool ("HapticPref", HapticIsntActive);
			GetComponent<Image> ().sprite = HapticActive;
			iOSHapticFeedback.Instance.Trigger (iOSHapticFeedback.iOSFeedbackType.Success); }

		if (HapticIsntActive) {
			PlayerPrefsX.SetBool ("HapticPref", HapticIsntActive);
			GetComponent<Image> ().sprite = HapticNotActive; }

	}

	public void SoundSettings()
	{
		// Mute is not touched here; Update applies it on the next frame from the new flag.
		SoundIsntActive = !SoundIsntActive;
		if (!SoundIsntActive) {
			PlayerPrefsX.SetBool ("SoundPref", SoundIsntActive);
			UI_AudioSettings.GetComponent<Image> ().sprite = SoundActive; }
		if (SoundIsntActive) {
			PlayerPrefsX.SetBool ("SoundPref", SoundIsntActive);
			UI_AudioSettings.GetComponent<Image> ().sprite = SoundNotActive; }
	} 

	public void MusicSettings()
	{
		MusicIsntActive = !MusicIsntActive;
		if (!MusicIsntActive) {
			PlayerPrefsX.SetBool ("MusicPref", MusicIsntActive);
			UI_MusicSettings.GetComponent<Image> ().sprite = MusicActive; }
		if (MusicIsntActive) {
			PlayerPrefsX.SetBool ("MusicPref", MusicIsntActive);
			UI_MusicSettings.GetComponent<Image> ().sprite = MusicNotActive; }
	}

}
