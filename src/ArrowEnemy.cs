/*
 * Handles arrows fired by Enemy with the same first-contact rule as the player arrow: any bird hit
 * falls and plays its hit effect, and only the correct bird brings up the result canvas, with no
 * coin change and no won flag.
 */
using UnityEngine;

public class ArrowEnemy : MonoBehaviour {
	
	public Canvas correctCanvas;
	bool check = true;


	void OnTriggerEnter2D (Collider2D col){

		if (check) {
			if (col.tag == "Bird") {
				check = false;
				if (col.GetComponent<Bird> ().correct) {
					Invoke ("Correct", 1f);
					col.GetComponent<Rigidbody2D> ().gravityScale = 2.5f;
					col.GetComponent<Bird> ().Hit ();
				} else {
					col.GetComponent<Rigidbody2D> ().gravityScale = 2.5f;
					col.GetComponent<Bird> ().Hit ();
				}
				
			}
		}
	}


	void Correct (){
		correctCanvas.enabled = true;
		Time.timeScale = 0f;
	}



	public void Next (){
		Camera.main.GetComponent<Questions>().Next();
	}

	public void Menu (){
		Application.LoadLevel ("Main");
	}
}
