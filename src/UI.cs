/*
 * In-level controls. Time stays frozen while the question is shown, until Play hides it and starts
 * the round. Pause and Resume toggle the pause canvas, and Kill spends coins to knock down a wrong
 * bird.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI : MonoBehaviour {

	public Canvas pauseCanvas;

	public Text question;

	public Image backGround;

	public GameObject but;
	public GameObject[] birds;

	public Text coinsText;

	public Canvas killCanvas;

	bool playing = false;
	int pick;

	// Use this for initialization
	void Start () {

		Time.timeScale = 0;

	}
	



	public void Play (){
		Time.timeScale = 1;
		playing = true;
		but.SetActive (false);

		question.enabled = false;
		backGround.enabled = false;


	}



	/// <summary>
	/// The coin text is refreshed even before play starts, but the pause canvas opens only once
	/// playing.
	/// </summary>
	public void Pause () {
		if (Application.loadedLevelName == "Medium") {
			coinsText.text = "" + PlayerPrefs.GetInt ("mCoins", 5);
		} else if (Application.loadedLevelName == "Expert") {
			coinsText.text = "" + PlayerPrefs.GetInt ("eCoins", 5);
		}

		if (playing) {
			pauseCanvas.enabled = true;
			Time.timeScale = 0;
			
		}
	}



	public void Resume (){
		Time.timeScale = 1;
		pauseCanvas.enabled = false;
	}



	public void Menu (){
		Application.LoadLevel ("Main");
	}

	public void Show (){
		killCanvas.enabled = true;
	}

	public void Hide (){
		killCanvas.enabled = false;
	}

	public void Kill (){
		Time.timeScale = 1;
		killCanvas.enabled = false;
		// The integer Random.Range excludes 3, so only the first three birds can be drawn. A
		// correct bird is redrawn by calling Kill again, while a wrong one falls and costs 8 coins
		// in Medium or Expert.
		pick = Random.Range (0, 3);
		if (!birds [pick].GetComponent<Bird> ().correct) {
			birds [pick].GetComponent<Rigidbody2D> ().gravityScale = 2.5f;
			Resume ();
			if (Application.loadedLevelName == "Medium") {
				PlayerPrefs.SetInt ("mCoins", PlayerPrefs.GetInt ("mCoins", 5) - 8);
			} else if (Application.loadedLevelName == "Expert") {
				PlayerPrefs.SetInt ("eCoins", PlayerPrefs.GetInt ("eCoins", 5) - 8);
			}

			PlayerPrefs.Save ();
		} else {
			Kill();
		}
	}

}
