using UnityEngine;

public class Rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns one degree about Z each frame, so the spin speed follows the frame rate.
        transform.Rotate(0, 0, 1);
	}
}
