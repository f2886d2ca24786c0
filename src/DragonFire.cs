using System.Collections;

using UnityEngine;

public class DragonFire : MonoBehaviour
{
	public GameObject dragonFire;
	bool isFireReady;
	// Use this for initialization
	void Start ()
	{
		isFireReady = true;
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// isFireReady stays false while a coroutine waits, so only one runs, firing every 5 s.
		if (isFireReady) {
			StartCoroutine (showFire ());
		}
	
	}

	IEnumerator showFire ()
	{
		isFireReady = false;
        yield return new WaitForSeconds(5f);
		dragonFire.GetComponent<ParticleSystem> ().Play ();
		isFireReady = true;
	}
}
