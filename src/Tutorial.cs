/*
 * Play swaps the first tutorial panel for the second, and Escape returns to Main.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

	public GameObject p1;
	public GameObject p2;


	public void Play (){

		p1.SetActive (false);
		p2.SetActive (true);

	}


	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("Main");
		}
	}

}
