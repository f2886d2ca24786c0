using UnityEngine;

public class Rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns one degree about Z each frame at time scale 1, so the spin speed follows the frame
        // rate; the pause dialog's time scale 0 stops it.
        transform.Rotate(0, 0, Time.timeScale);
	}
}
