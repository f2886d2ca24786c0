/*
 * Runs a loading screen that shows each tip string for two seconds while a fill bar grows every
 * 0.1 seconds, then loads scene index 1. Start or StartDisclaimer begins it after a one-second
 * wait, and StartLoading starts both the tip chain and the repeating bar step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class  AssetsLoadingScript : MonoBehaviour {

	public string[] Instructions;
	public Text ShowText;
	private int tipIndex=0;
	public Image FillBar;
	public float incrementvalue;
	// Use this for initialization
	void Start () {
		// The loader starts by itself only once LockInApps has seeded the defaults. Otherwise
		// StartDisclaimer must be called.
		if (PlayerPrefs.GetInt (AppConstants.IS_FIRST_TIME, 0) == 1) {
            StartCoroutine(Start_Disclaimer());
		}
	}

	public void StartDisclaimer()
	{
        StartCoroutine(Start_Disclaimer());
	}
	IEnumerator Start_Disclaimer () {
        yield return new WaitForSeconds(1f);
        StartLoading ();

	}

	public void StartLoading()
    {
        FillBar.fillAmount = 0;
		// Each tip lasts twenty 0.1-second ticks, so the step is 1/(tips × 20); with 3 tips each
		// tick adds 1/60 and the bar is full after six seconds.
		incrementvalue =  Instructions.Length * 2 * 10;
		incrementvalue = 1 / incrementvalue;
		StartCoroutine (waitforchange ());
		InvokeRepeating ("barset", 0.1f, 0.1f);
    }
	public void barset()
	{
		FillBar.fillAmount += incrementvalue;
	}
	IEnumerator waitforchange()
	{
		ShowText.text = Instructions [tipIndex];
		tipIndex++;
		yield return new WaitForSeconds(2);
		// Each run shows one tip and starts the next run, so the chain ends after the last tip
		// plus two more seconds.
		if (tipIndex < Instructions.Length) {
			StartCoroutine (waitforchange ());
		} else {
			yield return new WaitForSeconds(2);
			Application.LoadLevel (1);
		}
	}


}
