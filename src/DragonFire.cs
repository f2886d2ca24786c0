using System.Collections;

using UnityEngine;

public class DragonFire : MonoBehaviour
{
	public GameObject dragonFire;
	bool isTrue;
	// Use this for initialization
	void Start ()
	{
		isTrue = true;
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// isTrue stays false while a coroutine waits, so only one runs, firing every 5 s.
		if (isTrue) {
			StartCoroutine (showFire ());
		}
	
	}

	IEnumerator showFire ()
	{
		isTrue = false;
        yield return new WaitForSeconds(5f);
		dragonFire.GetComponent<ParticleSystem> ().Play ();
		isTrue = true;
	}
}
