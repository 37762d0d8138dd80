/*
 * Button handler that loads the scene named by its string argument.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {

	public void Load (string level){

		Application.LoadLevel (level);

	}
}
