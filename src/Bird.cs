/*
 * Moves a bird between random points, choosing a new target on arrival and turning to face its
 * direction of travel, while Hit plays the struck animation and sound.
 */
using UnityEngine;

public class Bird : MonoBehaviour {

	Vector3 from;
	Vector3 to;
	public RectTransform text;
	
	public bool correct;
	public Animator anim;

	public float speed;

	// Use this for initialization
	void Start () {
		from = transform.position;
		to = new Vector3 (Random.Range (-7f, 7f), Random.Range(1f, 3.5f), 0f);
		if (to.x > from.x) {
			transform.rotation = Quaternion.Euler (0, 180f, 0f);
			// The label gets the same 180-degree local turn, which cancels the parent's flip so
			// the text stays readable.
			text.localEulerAngles = new Vector3(0, 180f, 0f);
		} else {
			transform.rotation = Quaternion.Euler (0, 0, 0f);
			text.localEulerAngles = new Vector3(0, 0, 0f);
		}
	}
	
	// Update is called once per frame
	void Update () {

		// MoveTowards never overshoots, so the bird lands exactly on its target and this test
		// fires on arrival.
		if (transform.position == to) {
			Change ();
		}

		transform.position = Vector3.MoveTowards (transform.position, to, speed * Time.deltaTime);

	}


	void Change (){
		from = transform.position;
		to = new Vector3 (Random.Range (-7f, 7f), Random.Range(0f, 3.5f), 0f);

		if (to.x > from.x) {
			transform.rotation = Quaternion.Euler (0, 180f, 0f);
			text.localEulerAngles = new Vector3(0, 180f, 0f);
		} else {
			transform.rotation = Quaternion.Euler (0, 0, 0f);
			text.localEulerAngles = new Vector3(0, 0, 0f);
		}
	}



	public void Hit (){
		anim.SetBool ("Hit", true);
		GetComponent<AudioSource> ().Play ();
	}
}
