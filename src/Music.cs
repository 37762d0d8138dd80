/*
 * Keeps one music player alive across scene loads and, whenever its AudioSource stops, starts the
 * other of two clips, alternating between b2 and b1.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	public AudioClip b1;
	public AudioClip b2;
	public static bool p = true;

	private static Music instance;

	public static Music Instance{
		get { return instance;}
	}


	void Awake () {
		
		// A copy that arrives with a later scene destroys itself, so the first instance keeps
		// playing.
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		} else {
			instance = this;
		}
		DontDestroyOnLoad(gameObject);
	}




	// Update is called once per frame
	void Update () {

		if (!GetComponent<AudioSource> ().isPlaying) {
			if (p) {
				GetComponent<AudioSource>().clip = b2;
				GetComponent<AudioSource> ().Play ();
				p = !p;
			} else {
				GetComponent<AudioSource>().clip = b1;
				GetComponent<AudioSource> ().Play ();
				p = !p;
			}
		}

	}
}
