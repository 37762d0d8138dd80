/*
 * Decides the round when a player arrow meets a bird. The first bird touched counts: in Medium or
 * Expert the coin total in PlayerPrefs goes up for a correct bird or down for a wrong one, the
 * bird falls and plays its hit effect, and one second later a result canvas appears and time
 * stops. The public methods are button handlers that pass restart and next-question work to the
 * Questions component on the main camera.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

	public Canvas wrongCanvas;
	public Canvas correctCanvas;
	/// <summary>
	/// This is cleared on the first bird contact so that later contacts from the same arrow are
	/// ignored, and Miss reads it to tell whether the arrow hit anything.
	/// </summary>
	bool check = true;


	void OnTriggerEnter2D (Collider2D col){

		if (check) {
			if (col.tag == "Bird") {
				check = false;
				if (col.GetComponent<Bird> ().correct) {
					if (Application.loadedLevelName == "Medium" || Application.loadedLevelName == "Expert") {
						if (Application.loadedLevelName == "Medium") {
							// A correct hit adds 4 coins, so a player with the unsaved default of
							// 5 is stored as 9.
							PlayerPrefs.SetInt ("mCoins", PlayerPrefs.GetInt ("mCoins", 5) + 4);
						} else if (Application.loadedLevelName == "Expert") {
							PlayerPrefs.SetInt ("eCoins", PlayerPrefs.GetInt ("eCoins", 5) + 4);
						}

						PlayerPrefs.Save ();
					}
					Invoke ("Correct", 1f);
					col.GetComponent<Rigidbody2D> ().gravityScale = 2.5f;
					col.GetComponent<Bird> ().Hit ();
				} else {
					if (Application.loadedLevelName == "Medium" || Application.loadedLevelName == "Expert") {
						if (Application.loadedLevelName == "Medium") {
							// A wrong hit costs one coin but never takes the total below zero:
							// from the default 5, five misses reach 0 and any further misses
							// change nothing.
							if (PlayerPrefs.GetInt ("mCoins", 5) > 0) {
								PlayerPrefs.SetInt ("mCoins", PlayerPrefs.GetInt ("mCoins", 5) - 1);
								PlayerPrefs.Save ();
							}
						} else if (Application.loadedLevelName == "Expert") {
							if (PlayerPrefs.GetInt ("eCoins", 5) > 0) {
								PlayerPrefs.SetInt ("eCoins", PlayerPrefs.GetInt ("eCoins", 5) - 1);
								PlayerPrefs.Save ();
							}
						}
					}
					Invoke ("Wrong", 1f);
					col.GetComponent<Rigidbody2D> ().gravityScale = 2.5f;
					col.GetComponent<Bird> ().Hit ();
				}
				
			}
		}
	}


	void Correct (){
		Camera.main.GetComponent<Questions>().won = true;
		correctCanvas.enabled = true;
		Time.timeScale = 0f;
	}


	/// <summary>
	/// Two seconds after the shot, an arrow that hit no bird is removed. One that hit stays, so its
	/// result still shows.
	/// </summary>
	void Miss (){
		if (check) {
			Destroy (gameObject);
		}
	}


	void Wrong (){
		wrongCanvas.enabled = true;
		Time.timeScale = 0f;
	}


	public void Restart (){
		Camera.main.GetComponent<Questions>().Restart();
	}


	public void Menu (){
		Application.LoadLevel ("Main");
	}



	public void Next (){
		Camera.main.GetComponent<Questions>().Next();
	}
}
