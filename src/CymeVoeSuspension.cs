/*
 * Each frame, sets this object's local height to the wheel's local y plus 0.32, keeping its local
 * x and z.
 */
using UnityEngine;

public class CymeVoeSuspension : MonoBehaviour {

    public GameObject wheel;
    float number;
	
    void Update () {

        number = wheel.transform.localPosition.y + 0.32f;
        transform.localPosition = new Vector3
            (transform.localPosition.x, number, transform.localPosition.z);
	}
}
