/*
 * Slides a window out with the "MoveOutOfScene" clip and back with "MoveToScene", and switches
 * which of three canvases under the object tagged "Menu" is active. animateWindowUp records the
 * window type, and animateWindowDown reads it to pick the matching down method. For any type other
 * than Settings or Credits, the menu buttons are disabled on the way up and re-enabled by
 * animateMenuDown. Sound effects play at the saved "fx" volume, which saveFxPrefs writes from a
 * slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimateWindow : MonoBehaviour {

	public AudioSource audio;
	public AudioClip whooshSound;
	public AudioClip clickSound;

	/// <summary>
	/// Empty until animateWindowUp runs. With any value other than Menu, Settings or Credits,
	/// animateWindowDown only plays its sound.
	/// </summary>
	private string windowType = string.Empty;

	public void animateWindowUp(string windowType){

		//turn on animation
		GetComponent<Animation>().Play("MoveOutOfScene");

		//save type of window for animateWindowDown
		this.windowType = windowType;

		// Every type except Settings and Credits, including "Menu", locks the menu buttons, and
		// only animateMenuDown unlocks them.
		if (!windowType.Equals("Settings") && !windowType.Equals("Credits")) {
			//turn off menu buttons
			GameObject m = GameObject.FindGameObjectWithTag ("Menu");

			//facebook button
			m.transform.GetChild (0).transform.GetChild (2).GetComponent<Button> ().interactable = false;

			// Children 4 through 10 of the menu's first child are seven buttons, the same range
			// animateMenuDown re-enables.
			for (int i = 4; i < 11; i++) {
					m.transform.GetChild (0).transform.GetChild (i).GetComponent<Button> ().interactable = false;
			}
		}


		//sound
		audio = GetComponent<AudioSource>();
		// PlayOneShot layers both clips at once rather than replacing one with the other. The
		// volume is 1 when "fx" was never saved.
		audio.PlayOneShot (clickSound, PlayerPrefs.GetFloat ("fx",1f));
		audio.PlayOneShot (whooshSound, PlayerPrefs.GetFloat ("fx",1f));
	}

	public void saveFxPrefs(){
		float saveFX = GameObject.FindGameObjectWithTag ("FXSlider").GetComponent<Slider> ().value;
		PlayerPrefs.SetFloat ("fx", saveFX);
	}

	public void saveMusicPrefs(){
		float saveMusic = GameObject.FindGameObjectWithTag ("MusicSlider").GetComponent<Slider> ().value ;
		PlayerPrefs.SetFloat ("music", saveMusic);
		// The theme volume changes at once, not only after the preference is reloaded.
		GameObject.FindGameObjectWithTag ("Theme").GetComponent<AudioSource> ().volume = saveMusic;

	}

	public void animateWindowDown(){
		if (windowType.Equals ("Menu")) {
			animateMenuDown ();
		} else if (windowType.Equals ("Settings")) {
			animateSettingsDown ();
		}else if (windowType.Equals ("Credits")) {
			animateCreditsDown ();
		}

		audio.PlayOneShot (whooshSound, PlayerPrefs.GetFloat ("fx",1f));
	}

	public void animateSettingsDown(){
		GetComponent<Animation>().Play("MoveToScene");
		GameObject m = GameObject.FindGameObjectWithTag ("Menu");
		// Each down method activates exactly one canvas: index 0 for the menu, 1 for credits and 2
		// for settings.
		m.GetComponent<UICanvasController> ().canvas [0].SetActive (false);
		m.GetComponent<UICanvasController> ().canvas [1].SetActive (false);
		m.GetComponent<UICanvasController> ().canvas [2].SetActive (true);


		// The sliders are loaded from the stored preferences, defaulting to 1, so the settings
		// window opens showing the saved values.
		m.transform.GetChild (2).transform.GetChild (1).transform.GetChild(0).GetComponent<Slider>().value = PlayerPrefs.GetFloat("fx",1f);
		m.transform.GetChild (2).transform.GetChild (2).transform.GetChild(0).GetComponent<Slider>().value = PlayerPrefs.GetFloat("music",1f);

	}

	public void animateMenuDown(){
		GetComponent<Animation>().Play("MoveToScene");


		//turn on menu buttons
		GameObject m = GameObject.FindGameObjectWithTag ("Menu");
		//facebook button
		m.transform.GetChild (0).transform.GetChild (2).GetComponent<Button> ().interactable = true;

		for (int i = 4; i < 11; i++) {
			m.transform.GetChild (0).transform.GetChild (i).GetComponent<Button> ().interactable = true;
		}

		m.GetComponent<UICanvasController> ().canvas [0].SetActive (true);
		m.GetComponent<UICanvasController> ().canvas [1].SetActive(false);
		m.GetComponent<UICanvasController> ().canvas [2].SetActive (false);

	}

	public void animateCreditsDown(){
		GetComponent<Animation>().Play("MoveToScene");
		GameObject m = GameObject.FindGameObjectWithTag ("Menu");
		m.GetComponent<UICanvasController> ().canvas [0].SetActive (false);
		m.GetComponent<UICanvasController> ().canvas [1].SetActive (true);
		m.GetComponent<UICanvasController> ().canvas [2].SetActive (false);
	}



}
