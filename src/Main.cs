/*
 * Main menu handlers for loading scenes, opening the store page, showing or hiding the reset
 * canvas, and wiping saved progress.
 */
using UnityEngine;

public class Main : MonoBehaviour {

	public Canvas ReCanvas;


	public void Load (string name){
		Application.LoadLevel (name);
	}


	public void Rate (){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.firstgradevocabularyarrow");
	}

	public void Show (){
		ReCanvas.enabled = true;
	}


	public void Hide (){
		ReCanvas.enabled = false;
	}


	public void Reset (){

		PlayerPrefs.SetInt ("mCoins", 5);
		PlayerPrefs.SetInt ("eCoins", 5);

		// Clears the done flags for indices 0 to 199 in every difficulty and zeroes the static
		// indices so that each level picks a question afresh.
		for (int i = 0; i < 200; i++) {
			PlayerPrefs.SetInt ("e"+i, 0);
			PlayerPrefs.SetInt ("m"+i, 0);
			PlayerPrefs.SetInt ("h"+i, 0);
			Questions.questionE = 0;
			Questions.questionM = 0;
			Questions.questionH = 0;
		}
		PlayerPrefs.Save ();

	}
}
