using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Weapon selection screen: steps through three weapons, shows their lock state and starts the
/// chosen level.
/// </summary>
public class GunSelectionScript : MonoBehaviour
{

	public GameObject 	car_1;
	public GameObject 	car_2;
	public GameObject 	car_3;
	public GameObject 	bar_1;
	public GameObject 	bar_2;
	public GameObject 	bar_3;
	public GameObject 	BKBtn;
	public GameObject 	FRBtn;
	public  GameObject 	lockSprite;
	public GameObject 	progressDialog;
	public GameObject   arrowfwd;
	public GameObject   arrowbck;
	public GameObject   buygunPanal;

	public  Text        Cointext;
		
	/// <summary>
	/// Weapon on screen, kept between 1 and 3; weapon n is shown by car_n and bar_n together.
	/// </summary>
	int counter = 1;

	bool isLoading;
	public GameObject playBtn;

	

	// Use this for initialization
	void Start ()
	{
		//INITAILIZATION OF THE STARTING OPTIONS (TEXT CAR AND BAR )
		Cointext.text=PlayerPrefs.GetInt("coins").ToString();
		GameManager.Instance.selectedGun = 1;//choosing the default gun
		car_2.SetActive (false);
		car_3.SetActive (false);
		lockSprite.SetActive(false);
		bar_2.SetActive(false);
		bar_3.SetActive(false);
		progressDialog.SetActive (false);
		GameManager.Instance.isGunLocked = false;
		arrowbck.SetActive(false);
		buygunPanal.SetActive(false);

		//SHOWING THE ADS UNLESS ADS HAVE BEEN REMOVED
		if (!PlayerPrefsX.GetBool ("cts_unlock_remove_ads")) {
			ShowAd ();
		}
	}

	//THIS FUNCTION SHOWS THE INTERSTITIAL AD
	public void ShowAd() {

		ConsoliAds.Instance.ShowInterstitial (2);
			
	}
	
	//THIS FUNCTION LOGS THAT THE CAR WAS CLICKED
	public void CarButtonUp ()
	{
		
		Debug.Log ("Car is clicked !");
	}

	//<summary>
	//This function is called when back button is pressed . This decrement the counter by 1 and
	//shows the gun matching the new counter (car_n and bar_n), updating the arrows and the lock state.
	//<!summary>
	public void BKBtnUp ()
	{
		// At the first weapon the back arrow does nothing, so counter never drops below 1.
		if (counter > 1) {
			counter--;
		//if the counter = 1 then we are at car_1 and bar_1
			if (counter == 1) {
				car_1.SetActive (true);
				car_2.SetActive (false);
				car_3.SetActive (false);
				bar_1.SetActive(true);
				bar_2.SetActive(false);
				bar_3.SetActive(false);
				arrowbck.SetActive(false);
				arrowfwd.SetActive(true);
				
				GameManager.Instance.isGunLocked = false;
			}
		//if the counter = 2 then we are at car_2 and bar_2
			else if (counter == 2) {
				car_1.SetActive (false);
				car_2.SetActive (true);
				car_3.SetActive (false);
				bar_1.SetActive(false);
				bar_2.SetActive(true);
				bar_3.SetActive(false);
				arrowbck.SetActive(true);
				arrowfwd.SetActive(true);
				
				// The second weapon depends on "commando_unlock_gun_1" and the third on
				// "commando_unlock_gun_2"; the first is never locked.
				if (PlayerPrefsX.GetBool ("commando_unlock_gun_1") == false)//check if the gun is locked or not
					GameManager.Instance.isGunLocked = true;
				else
					GameManager.Instance.isGunLocked = false;
			}
		//if the counter = 3 then we are at car_3 and bar_3
			else if (counter == 3) {
				car_1.SetActive (false);
				car_2.SetActive (false);
				car_3.SetActive (true);
				bar_1.SetActive(false);
				bar_2.SetActive(false);
				bar_3.SetActive(true);
				arrowbck.SetActive(true);
				arrowfwd.SetActive(false);
				
				if (PlayerPrefsX.GetBool ("commando_unlock_gun_2") == false)
					GameManager.Instance.isGunLocked = true;
				else
					GameManager.Instance.isGunLocked = false;
			}
		}
	}
	
	//this does the similar function to  above function , only difference is it shows the forward gun instead of backward gun.
	public void FRBtnUp ()
	{
		Debug.Log ("Counter " + counter);
		// At the third weapon the forward arrow does nothing, so counter never passes 3.
		if (counter < 3) {
			counter++;
			
			if (counter == 1) {
				
				
				car_1.SetActive (true);
				car_2.SetActive (false);
				car_3.SetActive (false);
				bar_1.SetActive(true);
				bar_2.SetActive(false);
				bar_3.SetActive(false);
				arrowfwd.SetActive(true);
				
				GameManager.Instance.isGunLocked = false;
				
			} else if (counter == 2) {
				car_1.SetActive (false);
				car_2.SetActive (true);
				car_3.SetActive (false);
				bar_1.SetActive(false);
				bar_2.SetActive(true);
				bar_3.SetActive(false);
				arrowbck.SetActive(true);
				arrowfwd.SetActive(true);
				
				if (PlayerPrefsX.GetBool ("commando_unlock_gun_1") == false)
					GameManager.Instance.isGunLocked = true;
				else
					GameManager.Instance.isGunLocked = false;
				
				
			} else if (counter == 3) {
				car_1.SetActive (false);
				car_2.SetActive (false);
				car_3.SetActive (true);
				bar_1.SetActive(false);
				bar_2.SetActive(false);
				bar_3.SetActive(true);
				arrowfwd.SetActive(false);
				
				if (PlayerPrefsX.GetBool ("commando_unlock_gun_2") == false)
					GameManager.Instance.isGunLocked = true;
				else
					GameManager.Instance.isGunLocked = false;
				
			}  

		}

		
	}
	
	// Update is called once per frame
	void Update ()
	{
			
		if (Application.platform == RuntimePlatform.Android) {
			
			// Escape is the Android back key; it returns to scene 2, like BackBtnUp.
			if (Input.GetKey (KeyCode.Escape)) {					
				
				Application.LoadLevel (2);	
			
			}
		
		
		}
			// Lock icon and play button follow isGunLocked every frame, so the arrow handlers only
			// need to set the flag.
			if (GameManager.Instance.isGunLocked == true) {
			
			
				lockSprite.SetActive(true);
				playBtn.SetActive(false);
			
			} else {
				lockSprite.SetActive(false);
				playBtn.SetActive(true);
			
			}
		
		
	}
	
	//this stores the selected gun and loads the game screen
	//for the current level.
	public void PlayButtonUp ()
	{
		// Counter runs 1 to 3 but the stored gun index is one lower, so the third weapon (counter
		// 3) is saved as 2.
		GameManager.Instance.selectedGun = counter - 1;
		progressDialog.SetActive (true);
		isLoading = true;	
		
		// Game scenes sit three build indices after the level number, e.g. currentLevel 1 loads
		// scene 4.
		Application.LoadLevel (GameManager.Instance.currentLevel + 3);
	}
	
	// Handles the button up event
	public void BackBtnUp ()
	{
		Application.LoadLevel (2);

	}


	public void BuyGunPanal(){

		buygunPanal.SetActive(true);
	}
	public void OKBtnOnLockPanal (){
		
		buygunPanal.SetActive(false);
	}
	
}
