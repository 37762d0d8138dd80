/*
 * Once a second, turns toward a random point. On the first such tick at least five seconds after
 * the last shot, it also fires an arrow along that aim, and the arrow is removed after two
 * seconds.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	float lastTimeRot;
	float lastTimeShoot;

	public GameObject arrow;

	public Transform instPos;

	// Use this for initialization
	void Start () {
	
		lastTimeRot = Time.time;
		lastTimeShoot = Time.time;

	}
	
	// Update is called once per frame
	void Update () {
		if (lastTimeRot + 1.0f <= Time.time) {
			lastTimeRot = Time.time;

			// The integer Random.Range excludes its maximum, so x runs from 125 to 549 and y from
			// 225 to 299.
			Vector3 vec = new Vector3 (Random.Range(125, 550) , Random.Range(225, 300), 0) - transform.position;

			float angle = Mathf.Atan2 (vec.y, vec.x) * Mathf.Rad2Deg;
			transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);

			if (lastTimeShoot + 5.0f <= Time.time) {
				lastTimeShoot = Time.time;

				Shoot (vec);


			}
		
		}
	}


	void Shoot (Vector3 vec){
		GameObject arr = Instantiate (arrow, instPos.position, instPos.rotation) as GameObject;
		arr.GetComponent<Rigidbody2D> ().velocity = vec.normalized * 25;

		Destroy (arr, 2f);
	}
}
