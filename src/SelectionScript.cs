/*
 * Drives the track-selection screen. It opens on the chapter picker, showing an interstitial
 * unless remove-ads is saved. Choosing a chapter shows that chapter's panel and unlocks buttons up
 * to the saved track counter. Choosing a track stores the level in GameManager and loads scene 3.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class SelectionScript : MonoBehaviour {

    public List<Button> selectionButtons = new List<Button>();
    public Sprite lockSprite;
    bool isFirstTime;
    public GameObject ChapterSele, Ch1, Ch2;

    int openChapter =0;
	// Use this for initialization

	void Start () {
        ChapterSele.SetActive(true);
        // The single-argument GetBool treats a missing key as false, so the ad shows until
        // remove-ads is saved.
        if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
        {
            ShowAd();
        }
    }

    public void ShowAd()
    {
        ConsoliAds.Instance.ShowInterstitial(1);
    }

	// Update is called once per frame
	void Update () {
        // While a chapter is open, Update re-applies ChapterEnabler every frame, so the lock
        // states follow counter changes.
        if (openChapter != 0)
        {
            ChapterEnabler(openChapter);
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.LoadLevel(1);
            }
        }
    }

    public void ChapterEnabler(int chapter)
    {
        openChapter =chapter;
        if(chapter == 1)
        {
            Debug.LogError("here");
            GameManager.Instance.chapterNo = 1;
            ChapterSele.SetActive(false);
            Ch1.SetActive(true);
            Ch2.SetActive(false);
            // Chapter one covers all but the last nine buttons, starting at index 0. A button is
            // enabled when its index is below "trackcounter"; with the first-launch value 1, only
            // index 0 is enabled.
            for (int i = 0; i < selectionButtons.Count - 9; i++)
            {
                if (i < PlayerPrefs.GetInt("trackcounter"))
                {
                    selectionButtons[i].enabled = true;
                    // Unlocking hides the button's "Lock" child. The else branch disables the
                    // button but does not show the child again.
                    selectionButtons[i].gameObject.transform.Find("Lock").gameObject.SetActive(false);
                }
                else
                {
                    selectionButtons[i].enabled = false;
                }
            }
        }
        else if(chapter == 2)
        {
            Debug.LogError("here2");
            GameManager.Instance.chapterNo = 2;
            ChapterSele.SetActive(false);
            Ch1.SetActive(false);
            Ch2.SetActive(true);
            // Chapter two starts at index 11 and compares the raw index with the counter. With the
            // default 12, only index 11 is enabled; a counter of 14 opens indices 11 to 13.
            for (int i = 11; i < selectionButtons.Count; i++)
            {
                
                print(PlayerPrefs.GetInt("trackcounterChp2", 12));
                if (i < PlayerPrefs.GetInt("trackcounterChp2", 12))
                {
                    selectionButtons[i].enabled = true;
                    selectionButtons[i].gameObject.transform.Find("Lock").gameObject.SetActive(false);
                }
                else
                {
                    selectionButtons[i].enabled = false;
                }
            }
        }
    }
    public void TrackBtnUp(int trackNum)
    {
        Debug.Log("Track Number " + trackNum);
        // The selected level has to be set before the load, because the next scene reads it from
        // the shared GameManager.
        GameManager.Instance.currentLevel = trackNum;
        Application.LoadLevel(3);
    }
    public void BackButton()
    {
        Application.LoadLevel(1);
    }

    public void UnlockTrack(int no)
    {
        PurchaseController.Instance.BuyProduct(no);
    }

    /// <summary>
    /// Works like TrackBtnUp but waits five seconds first. It must be started as a coroutine.
    /// </summary>
    public IEnumerator NewScene(int trackNum)
    {
        yield return new WaitForSeconds(5);
        Debug.Log("Enter");
        GameManager.Instance.currentLevel = trackNum;
        Application.LoadLevel(3);
    }

    void OnApplicationPause(bool pauseStatus)
    {

        Debug.Log("Game is exit from Selection  scene****************************************************************");
    }
    /// <summary>
    /// Returns to the chapter picker and hides both chapter panels.
    /// </summary>
    public void BackButtonOnChapterSelection()
    {
        // Clearing openChapter stops Update from re-entering the chapter view.
        openChapter = 0;
        ChapterSele.SetActive(true);
        Ch1.SetActive(false);
        Ch2.SetActive(false);
    }
}
