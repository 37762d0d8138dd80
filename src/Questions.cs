/*
 * Runs a question round in the Easy, Medium or Expert scene. Start sends the player to Congrats
 * once every question is saved as done. Otherwise it keeps or picks the current index, fills the
 * sentence, clue and answer labels, and flags the matching bird as correct. Progress is stored in
 * PlayerPrefs keys made of a prefix (e, m or h) plus the index, set to 1 when done. The current
 * index lives in static fields that survive scene reloads. Next, or OnDestroy after a win, records
 * the question and clears the index so that the reload picks a new one.
 */
using UnityEngine;
using UnityEngine.UI;

public class Questions : MonoBehaviour {

	public Text q;
	
	public Text aB1;
	public Text aB2;
	public Text aB3;
	public Text aB4;

	public GameObject b1;
	public GameObject b2;
	public GameObject b3;
	public GameObject b4;

	public string[] questions;
	public string[] clues;
	public string[] answer1;
	public string[] answer2;
	public string[] answer3;
	public string[] answer4;
	public int[] correct;

	/// <summary>
	/// Static so the index outlives the scene reloads done by Restart and Next; an index of 0 makes
	/// Start call Pick.
	/// </summary>
	public static int questionE = 0;
	public static int questionM;
	public static int questionH;

	/// <summary>
	/// Set by Arrow after a correct hit and read in OnDestroy.
	/// </summary>
	public bool won = false;

	private bool allDone = true;

	// Use this for initialization
	void Start () {

		if (Application.loadedLevelName == "Easy") {

			// allDone stays true only when every question in this level is marked done, and then the
			// Congrats scene loads instead.
			for (int i = 0; i < questions.Length; i++) {
				if (PlayerPrefs.GetInt("e"+i, 0) == 0){
					allDone = false;
					break;
				}
			}

			if(allDone){
				Application.LoadLevel("Congrats");
				return;
			}

			

			if (questionE == 0) {
				Pick();
			}

			q.text = "Sentence:\n" + questions[questionE] + "\nClue:\n" + clues[questionE];


			aB1.text = answer1[questionE];
			aB2.text = answer2[questionE];
			aB3.text = answer3[questionE];
			aB4.text = answer4[questionE];

			// correct holds the 1-based position of the right answer, so a value of 3 flags the
			// third bird, b3. Values outside 1 to 4 flag no bird.
			switch (correct [questionE]) {
			case 1:
				b1.GetComponent<Bird> ().correct = true;
				break;
			case 2:
				b2.GetComponent<Bird> ().correct = true;
				break;
			case 3:
				b3.GetComponent<Bird> ().correct = true;
				break;
			case 4:
				b4.GetComponent<Bird> ().correct = true;
				break;
			}

		} else if (Application.loadedLevelName == "Medium") {

			for (int i = 0; i < questions.Length; i++) {
				if (PlayerPrefs.GetInt("m"+i, 0) == 0){
					allDone = false;
					break;
				}
			}
			
			if(allDone){
				Application.LoadLevel("Congrats");
				return;
			}

			if (questionM == 0) {
				Pick();
			}

			q.text = "Sentence:\n" + questions[questionM] + "\nClue:\n" + clues[questionM];
			
			
			aB1.text = answer1[questionM];
			aB2.text = answer2[questionM];
			aB3.text = answer3[questionM];
			aB4.text = answer4[questionM];
			
			switch (correct [questionM]) {
			case 1:
				b1.GetComponent<Bird> ().correct = true;
				break;
			case 2:
				b2.GetComponent<Bird> ().correct = true;
				break;
			case 3:
				b3.GetComponent<Bird> ().correct = true;
				break;
			case 4:
				b4.GetComponent<Bird> ().correct = true;
				break;
			}

		} else if (Application.loadedLevelName == "Expert") {

			for (int i = 0; i < questions.Length; i++) {
				if (PlayerPrefs.GetInt("h"+i, 0) == 0){
					allDone = false;
					break;
				}
			}
			
			if(allDone){
				Application.LoadLevel("Congrats");
				return;
			}

			if (questionH == 0) {
				Pick();
			}

			q.text = "Sentence:\n" + questions[questionH] + "\nClue:\n" + clues[questionH];
			
			
			aB1.text = answer1[questionH];
			aB2.text = answer2[questionH];
			aB3.text = answer3[questionH];
			aB4.text = answer4[questionH];
			
			switch (correct [questionH]) {
			case 1:
				b1.GetComponent<Bird> ().correct = true;
				break;
			case 2:
				b2.GetComponent<Bird> ().correct = true;
				break;
			case 3:
				b3.GetComponent<Bird> ().correct = true;
				break;
			case 4:
				b4.GetComponent<Bird> ().correct = true;
				break;
			}

		}

	}


	/// <summary>
	/// Draws a random index for the current scene and keeps drawing, recursively, while that index
	/// is saved as done. Start calls it only when at least one question is unfinished.
	/// </summary>
	void Pick (){

		if (Application.loadedLevelName == "Easy") {
			questionE = Random.Range (0, questions.Length);


			if (PlayerPrefs.GetInt("e"+questionE.ToString(), 0) == 1) {
				Pick ();
			}
		} else if (Application.loadedLevelName == "Medium") {
			questionM = Random.Range (0, questions.Length);

			if (PlayerPrefs.GetInt("m"+questionM.ToString(), 0) == 1) {
				Pick ();
			}
		} else if (Application.loadedLevelName == "Expert") {
			questionH = Random.Range (0, questions.Length);

			if (PlayerPrefs.GetInt("h"+questionH.ToString(), 0) == 1) {
				Pick ();
			}
		}

	}



	public void Next (){
		if (Application.loadedLevelName == "Easy") {
			PlayerPrefs.SetInt("e"+questionE.ToString(), 1);
			questionE = 0;
		} else if (Application.loadedLevelName == "Medium") {
			PlayerPrefs.SetInt("m"+questionM.ToString(), 1);
			questionM = 0;
		} else if (Application.loadedLevelName == "Expert") {
			PlayerPrefs.SetInt("h"+questionH.ToString(), 1);
			questionH = 0;
		}
		PlayerPrefs.Save ();
		// Already marked, so OnDestroy must not mark the cleared index 0 as well.
		won = false;

		// Reloading runs Start again with the cleared index, so a new question is picked.
		Application.LoadLevel (Application.loadedLevel);
	}



	public void Restart (){

		// Nothing is recorded here, so the same question comes back.
		Application.LoadLevel (Application.loadedLevel);

	}


	/// <summary>
	/// Covers leaving a won round by a path other than Next, such as the menu: the question is
	/// still recorded and the index cleared.
	/// </summary>
	void OnDestroy (){
		if (won) {
			if (Application.loadedLevelName == "Easy") {
				PlayerPrefs.SetInt("e"+questionE.ToString(), 1);
				questionE = 0;
			} else if (Application.loadedLevelName == "Medium") {
				PlayerPrefs.SetInt("m"+questionM.ToString(), 1);
				questionM = 0;
			} else if (Application.loadedLevelName == "Expert") {
				PlayerPrefs.SetInt("h"+questionH.ToString(), 1);
				questionH = 0;
			}
			PlayerPrefs.Save ();
		}
	}
}
