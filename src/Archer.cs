/*
 * Aims a bow at the held mouse position, charges shot power into a slider while a press lasts, and
 * fires an arrow on release. `down` and `up` must be paired: `down` freezes aiming and starts
 * charging, and `up` spawns the arrow, stops charging and resets power and aiming.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Archer : MonoBehaviour {

    public GameObject arrow;
    public Transform instPos;
    public Slider slider;
    public int power;
    Vector3 mousePosition;
    /// <summary>
    /// Cleared while charging so the aim direction used by `up` stays fixed.
    /// </summary>
    bool check = true;
	
	// Update is called once per frame
	void Update () {
        if (check)
        {
            if(Input.GetMouseButton(0))
        {
                mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                mousePosition.z = transform.position.z;
                    Vector3 diff = mousePosition - transform.position;
                    // Example: cursor one unit right and one up gives 45 degrees about the z axis.
                    float angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
                    transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

        }
        }
	}
   public void down()
    {
        StartCoroutine("en");
        check = false;
    }
    IEnumerator en()
    {
        // Adds up to 50 over about half a second; starting from the reset value 1, power peaks at
        // 51.
        for (int i = 0; i < 50; i++)
        {
            power ++;
         yield return new WaitForSeconds(0.01f);
            slider.value = power;
        }
    }
    public void up()
    {
        GameObject arr = Instantiate(arrow, instPos.position, instPos.rotation) as GameObject;
        // Fires toward the last aimed mouse point, measured from this object rather than from
        // `instPos`.
        Vector3 dir = mousePosition - transform.position;
        dir.Normalize();
        arr.GetComponent<Rigidbody2D>().velocity = dir * power;
        arr.GetComponent<Arrow>().Invoke("Miss", 2f);
        StopCoroutine("en");
        power = 1;
        slider.value = 1;
        check = true;
    }
}
