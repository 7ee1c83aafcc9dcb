using UnityEngine;

public class GameController : MonoBehaviour {

	// Best round in whole seconds
	public static string highScore;

	public void openEndGame(){
		// a round scores the seconds it lasted
		float round = Time.timeSinceLevelLoad;
		if (round > PlayerPrefs.GetFloat ("highScore")) {
			PlayerPrefs.SetFloat ("highScore", round);
		}
		highScore = ((int)PlayerPrefs.GetFloat ("highScore")).ToString ();
	}
}
