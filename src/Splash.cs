using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
       StartCoroutine(loadScene());
        
    }


    


    // Update is called once per frame
    void Update () {
		
	}

    public void gotoscene1()
    {

    }

   IEnumerator loadScene()
    {
        // Loads "Sample" after a fixed 12 seconds, whatever else happens.
        yield return new WaitForSeconds(12f);      
        Application.LoadLevel("Sample");
    }





}
