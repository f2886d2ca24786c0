using System.Collections;

using UnityEngine;

public class GameScene : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{ StartCoroutine (NextScene ());
		
	}

	IEnumerator NextScene ()
	{
		// Waits 0.2 s, then loads build index 2.
		yield return new WaitForSeconds (0.2f);
		Application.LoadLevel (2);
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
}
