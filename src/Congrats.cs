/*
 * Button handler on the completion screen that returns to Main.
 */
using UnityEngine;

public class Congrats : MonoBehaviour {


	public void Home (){

		Application.LoadLevel ("Main");

	}
}
