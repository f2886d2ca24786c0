/*
 * Runs one level of the game. Start resets the shared GameManager counters, picks starting health
 * and a countdown from currentLevel, and starts a once-per-second GameTimer. Update and GameTimer
 * end the level through gameOver or gameWin. Each of these sets gameStatus and calls showDialog,
 * which shows the matching layout of one shared dialog after a delay and may show an interstitial
 * ad. Button handlers resume, replay, or load the next level or menu scene, and the win path saves
 * unlock progress in PlayerPrefs. Most scene objects are looked up by name, so they must exist
 * under those names.
 */
using System.Collections;
using System;
using System.Collections.Generic;

using UnityEngine.UI;

using UnityEngine;
public class Controller : MonoBehaviour
{
    /// <summary>
    /// isDriveEnabled starts true and is toggled by DriveForward; isAccelEnabled and isBreakEnabled
    /// follow the press and release handlers of their buttons.
    /// </summary>
    public bool isAccelEnabled, isBreakEnabled, isDriveEnabled;
    bool isFuelReserve;
    public Text cointext;
    public Text timeText;
    public GameObject SupportDialog;
    public GameObject RateUsBtn;
    public GameObject MoreFunBtn;
    public GameObject SupportUsBtn;
    /// <summary>
    /// Two entries are used: SetCurrentCamera enables index 0 when currentCamera is even and index
    /// 1 when it is odd.
    /// </summary>
    public GameObject[] cameraArray;
    public GameObject weaponTxt;
    private float initialTime, timerTime;
    private float seconds, fraction;
    /// <summary>
    /// Holds "gameover", "win" or "pause"; showDialog, replayBtn, stopEnvironment and
    /// showDialogafterwait compare against these exact strings.
    /// </summary>
    private string gameStatus;


    public Text TotalZombiesKilled;
    public Text TotalBulletsUse;
    public Text TotalTimeConsumed;

    public GameObject dashBoard;
    private GameObject dialogBox, gameOverText, winText, pauseText;
    private GameObject nextLevelBtn, resumeBtnObj, gameStop;
    public GameObject frontWheel, rareWheel;
    private GameObject helpDialog1, helpScreen;
    private GameObject level;
    bool isLevelRunning;
    public GameObject EnableRemainingtimetext;
    public GameObject EnableZombiesKilled;
    public GameObject EnableTotalCoinText;
    public GameObject EnableTimeConsumedText;
    public GameObject EnableBulletConsumedText;
    /// <summary>
    /// Seconds left in the countdown, set per level in Start and lowered by one on each GameTimer
    /// tick; timerTemp keeps the starting value so gameWin can report the time used.
    /// </summary>
    private float timeLeft;
    private float timerTemp;

    bool showtime = true;


    // Use this for initialization

    void Start()
    {
        // These counters live on the GameManager singleton, which outlives a single scene, so they
        // are cleared on each level load.
        GameManager.Instance.totalConsumedBullets = 0;
        // Cleared by whichever of the time-out, loss or win checks fires first, so the level ends
        // only once per level load.
        isLevelRunning = true;

        GameManager.Instance.NumOfEnemiesHit = 0;

        // Default health, kept for levels 1 to 3 and for any level the chain below does not match;
        // later branches override it.
        GameManager.Instance.PlayerHealth = 50;
        // Time.timeScale and AudioListener.pause are global and survive scene loads; the pause
        // dialog and stopEnvironment set timeScale to 0, so both are reset here.
        Time.timeScale = 1;
        isAccelEnabled = false;
        isBreakEnabled = false;
        isDriveEnabled = true;
        AudioListener.pause = false;



        // currentCamera starts odd, so the first SetCurrentCamera call makes it even and switches
        // to cameraArray[0].
        GameManager.Instance.currentCamera = 1;
        GameManager.Instance.countingStatus = false;
        GameManager.Instance.pauseStatus = false;
        GameManager.Instance.gameoverStatus = false;
        GameManager.Instance.startTimer = false;
        GameManager.Instance.numBoxes = 0;

        // GameObject.Find only returns active objects, so every part found here must be active
        // when Start runs; a missing name leaves its field null.
        dashBoard = GameObject.Find("DashBoard");
        dialogBox = GameObject.Find("DialogBox");
        gameOverText = GameObject.Find("GameOverText");
        resumeBtnObj = GameObject.Find("ResumeBtn");
        winText = GameObject.Find("WinText");
        pauseText = GameObject.Find("PauseText");
        frontWheel = GameObject.Find("WheelFR");
        rareWheel = GameObject.Find("WheelRL");
        helpDialog1 = GameObject.Find("HelpDialog1");
        nextLevelBtn = GameObject.Find("NextButton");
        helpScreen = GameObject.Find("HelpScreen");
        isFuelReserve = false;


        GameManager.Instance.startTimer = true;
        initialTime = Time.timeSinceLevelLoad;
        GameManager.Instance.countingStatus = true;

        // The dialog parts are all found before the dialog is hidden; a Find made after this point
        // would no longer reach them.
        dialogBox.SetActive(false);




        // Each level sets its countdown in seconds and, from level 4 on, its starting health. A
        // currentLevel outside 1 to 21 matches no branch, which leaves timeLeft at its field
        // default of 0 and health at 50.
        if (GameManager.Instance.currentLevel == 1)
        {

            timeLeft = 30;


        }
        else if (GameManager.Instance.currentLevel == 2)
        {

            timeLeft = 50;

        }
        else if (GameManager.Instance.currentLevel == 3)
        {

            timeLeft = 50;


        }
        else if (GameManager.Instance.currentLevel == 4)
        {


            timeLeft = 50;

            GameManager.Instance.PlayerHealth = 80;


        }
        else if (GameManager.Instance.currentLevel == 5)
        {


            GameManager.Instance.PlayerHealth = 80;

            timeLeft = 60;

        }
        else if (GameManager.Instance.currentLevel == 6)
        {

            GameManager.Instance.PlayerHealth = 80;
            timeLeft = 70;


        }
        else if (GameManager.Instance.currentLevel == 7)
        {

            GameManager.Instance.PlayerHealth = 80;

            timeLeft = 80;

        }
        else if (GameManager.Instance.currentLevel == 8)
        {

            GameManager.Instance.PlayerHealth = 80;

            timeLeft = 80;

        }
        else if (GameManager.Instance.currentLevel == 9)
        {

            GameManager.Instance.PlayerHealth = 80;

            timeLeft = 80;

        }
        else if (GameManager.Instance.currentLevel == 10)
        {
            GameManager.Instance.PlayerHealth = 100;

            timeLeft = 100;


        }
        else if (GameManager.Instance.currentLevel == 11)
        {
            GameManager.Instance.PlayerHealth = 120;

            timeLeft = 120;


        }
        else if (GameManager.Instance.currentLevel == 12)
        {
            GameManager.Instance.PlayerHealth = 100;

            timeLeft = 60;


        }
        else if (GameManager.Instance.currentLevel == 13)
        {

            GameManager.Instance.PlayerHealth = 100;

            timeLeft = 60;

        }
        else if (GameManager.Instance.currentLevel == 14)
        {

            GameManager.Instance.PlayerHealth = 100;

            timeLeft = 60;

        }
        else if (GameManager.Instance.currentLevel == 15)
        {

            GameManager.Instance.PlayerHealth = 120;

            timeLeft = 60;

        }
        else if (GameManager.Instance.currentLevel == 16)
        {

            GameManager.Instance.PlayerHealth = 120;

            timeLeft = 80;


        }
        else if (GameManager.Instance.currentLevel == 17)
        {

            GameManager.Instance.PlayerHealth = 120;
            timeLeft = 80;


        }
        else if (GameManager.Instance.currentLevel == 18)
        {

            GameManager.Instance.PlayerHealth = 140;


            timeLeft = 80;


        }
        else if (GameManager.Instance.currentLevel == 19)
        {


            GameManager.Instance.PlayerHealth = 140;

            timeLeft = 120;

        }
        else if (GameManager.Instance.currentLevel == 20)
        {

            GameManager.Instance.PlayerHealth = 160;

            timeLeft = 120;

        }
        else if (GameManager.Instance.currentLevel == 21)
        {
            GameManager.Instance.PlayerHealth = 160;

            timeLeft = 120;
        }

        // For example, level 5 starts at 60, so a win with 22 seconds left makes gameWin report
        // 38.
        timerTemp = timeLeft;
        // GameTimer runs at once and then every second. InvokeRepeating uses scaled time, so no
        // ticks fire while Time.timeScale is 0.
        InvokeRepeating("GameTimer", 0, 1);

        // HideAdmobBanner destroys the banner that AdsManager.LoadAdmobBanner created, so that
        // call must have run before this scene starts.
        AdsManager.Instance.HideAdmobBanner();
    }



    /// <summary>
    /// Each tick subtracts one second and shows minutes and seconds. The tick that finds timeLeft
    /// below zero ends the level. On a 30-second level, the 31st tick lowers timeLeft to -1 and the
    /// 32nd calls gameOver, about 31 seconds after Start.
    /// </summary>
    void GameTimer()
    {
        if (timeLeft >= 0)
        {
            timeLeft -= 1;

            int minutes = (int)timeLeft / 60;
            int seconds = (int)timeLeft % 60;
            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
        else
        {
            // Clearing the flag keeps Update from also firing gameWin. The CancelInvoke in
            // gameOver stops further ticks.
            isLevelRunning = false;
            gameOver();
        }
    }

    void Update()
    {
        TotalBulletsUse.text = GameManager.Instance.totalConsumedBullets.ToString();
        // Loss is checked before win. In a frame where health reaches 0 and the kill target is
        // also met, the level ends as a loss, because isLevelRunning is already false when the win
        // check runs.
        if (GameManager.Instance.PlayerHealth <= 0 && isLevelRunning)
        {
            isLevelRunning = false;
            gameOver();
        }

        // The win target comes from GameManager.LevelThreshold and is met once NumOfEnemiesHit
        // reaches or passes it.
        if (GameManager.Instance.NumOfEnemiesHit >= GameManager.Instance.LevelThreshold && isLevelRunning)
        {
            isLevelRunning = false;
            gameWin();
        }

        // Looks ZombieKilled up by name every frame and shows text such as "Zombie Killed:3/10".
        GameObject.Find("ZombieKilled").GetComponent<Text>().text = "Zombie Killed:"
            + GameManager.Instance.NumOfEnemiesHit + "/" + GameManager.Instance.LevelThreshold;
    }

    /// <summary>
    /// Slides the help screen away and clears pauseStatus. In mode 1 it starts the timer and hides
    /// Boxes. In other modes it waits a second, then shows helpDialog1 for two seconds before
    /// moving it back.
    /// </summary>
    IEnumerator hideHelpScreen()
    {
        animateDialog(helpScreen, new Vector3(-8.7f, 0f, 2f));
        GameManager.Instance.pauseStatus = false;
        if (GameManager.Instance.selectedMode == 1)
        {

            GameManager.Instance.startTimer = true;
            GameObject.Find("Boxes").SetActive(false);


        }
        else
        {

            yield return new WaitForSeconds(1f);

            animateDialog(helpDialog1, new Vector3(0f, 0.93f, 6f));
            yield return new WaitForSeconds(2f);
            animateDialog(helpDialog1, new Vector3(0f, 2.6f, 6f));
        }
    }

    /// <summary>
    /// Routes through pauseGame to showDialog with gameStatus "pause". The actual freeze happens
    /// half a second later, in ShowPauseDialogue.
    /// </summary>
    public void pauseButton()
    {
        if (isGamePaused() == false)
        {
            Debug.Log("Pause called !");
            GameManager.Instance.pauseStatus = true;
            pauseGame();
        }
    }

    void AccelDown()
    {
        if (isGamePaused() == false) isAccelEnabled = true;

    }

    void AccelUp()
    {
        if (isGamePaused() == false) isAccelEnabled = false;


    }

    void BreakDown()
    {
        if (isGamePaused() == false) isBreakEnabled = true;

    }
    void BreakUp()
    {
        if (isGamePaused() == false) isBreakEnabled = false;


    }
    void DriveForward()
    {
        if (isGamePaused() == false)
        {
            // Flips the gear, then bounces the Nob object over half a second to one of two local
            // positions that match the new state.
            isDriveEnabled = (isDriveEnabled == true) ? false : true;

            if (isDriveEnabled == true)
                iTween.MoveTo(GameObject.Find("Nob"), iTween.Hash("position", new Vector3(3.38f, 0.28f, 6.916002f), "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f));
            else
                iTween.MoveTo(GameObject.Find("Nob"), iTween.Hash("position", new Vector3(3.38f, -0.53f, 6.916002f), "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f));

        }



    }

    void SetCurrentCamera()
    {
        if (isGamePaused() == false)
        {
            // currentCamera only grows. Its parity picks the camera, so each call swaps between
            // the two cameras and moves dashBoard along with them.
            GameManager.Instance.currentCamera++;
            if (GameManager.Instance.currentCamera % 2 == 0)
            {
                cameraArray[0].GetComponent<Camera>().enabled = true;
                cameraArray[1].GetComponent<Camera>().enabled = false;
                dashBoard.transform.localPosition = new Vector3(-8f, 0f, 6f);

            }
            else
                if (GameManager.Instance.currentCamera % 2 == 1)
            {
                cameraArray[0].GetComponent<Camera>().enabled = false;
                cameraArray[1].GetComponent<Camera>().enabled = true;
                dashBoard.transform.localPosition = new Vector3(0f, 0f, 6f);

            }
        }

    }
    /// <summary>
    /// Unlike DriveForward, this sets the flag without moving Nob and without the pause check.
    /// </summary>
    void DriveBack()
    {
        isDriveEnabled = false;

    }
    void gameOver()
    {
        // CancelInvoke stops GameTimer along with any other Invoke pending on this component.
        CancelInvoke();

        showtime = false;
        GameManager.Instance.startTimer = false;
        GameManager.Instance.gameoverStatus = true;
        GameManager.Instance.countingStatus = false;
        gameStatus = "gameover";
        GameObject.Find("GameOverSound").GetComponent<AudioSource>().Play();
        showDialog();
    }

    void gameWin()
    {

        // timeLeft is below zero only after the countdown ran out; in that case the reported time
        // used is 0.
        if (timeLeft < 0)
        {
            TotalTimeConsumed.text = "0";
        }
        else
        {
            TotalTimeConsumed.text = (timerTemp - timeLeft).ToString();
        }

        CancelInvoke();
        showtime = false;
        cointext.enabled = true;
        Debug.Log("GameWin");

        gameStatus = "win";
        GameManager.Instance.gameoverStatus = true;
        GameObject.Find("WinSound").GetComponent<AudioSource>().Play();
        // The increment comes before the unlock checks, showDialog, replayBtn and NextBtn, so all
        // of them see the next level's number.
        GameManager.Instance.currentLevel++;


        TotalZombiesKilled.text = GameManager.Instance.NumOfEnemiesHit.ToString();
        TotalBulletsUse.text = GameManager.Instance.totalConsumedBullets.ToString();

        // Chapter 1 progress is stored in trackcounter (default 0, capped at 11) and chapter 2
        // progress in trackcounterChp2 (default 12, capped at 21). Each rises by one only when the
        // new currentLevel exceeds it, so replaying a cleared level changes nothing. For example,
        // with trackcounter at 3, a win on level 3 gives currentLevel 4, and the counter becomes
        // 4.
        int trackCounter = PlayerPrefs.GetInt("trackcounter", 0);

        Debug.LogError("yess" + PlayerPrefs.GetInt("trackcounterChp2", 12) + "the chapter no " + GameManager.Instance.chapterNo);
        if (GameManager.Instance.chapterNo != 2)
        {
            if (trackCounter < 11)
            {
                if (GameManager.Instance.currentLevel > trackCounter)
                {
                    trackCounter++;

                    PlayerPrefs.SetInt("trackcounter", trackCounter);
                    winText.SetActive(true);
                }
            }
        }
        else if (GameManager.Instance.currentLevel >= 12)
        {

            int trackCounterChp2 = PlayerPrefs.GetInt("trackcounterChp2", 12);
            if (trackCounterChp2 < 21)
            {
                if (GameManager.Instance.currentLevel > trackCounterChp2)
                {
                    trackCounterChp2++;
                    PlayerPrefs.SetInt("trackcounterChp2", trackCounterChp2);
                    winText.SetActive(true);
                    Debug.LogError("" + PlayerPrefs.GetInt("trackcounterChp2", 12));
                }

            }
        }


        showDialog();
    }

    void pauseGame()
    {
        GameManager.Instance.pauseStatus = true;
        gameStatus = "pause";
        showDialog();

    }

    public void ShowAd()
    {

    }

    /// <summary>
    /// Each branch hides the dialog parts that do not belong to its layout, since they start active
    /// in the scene. The game-over and win branches show an interstitial unless the
    /// cts_unlock_remove_ads flag is set, and the pause branch leaves that to ShowPauseDialogue.
    /// </summary>
    void showDialog()
    {
        if (gameStatus == "gameover")
        {

            winText.SetActive(false);
            pauseText.SetActive(false);
            resumeBtnObj.SetActive(false);
            nextLevelBtn.SetActive(false);

            EnableRemainingtimetext.SetActive(false);

            EnableZombiesKilled.SetActive(false);

            EnableTotalCoinText.SetActive(false);

            EnableTimeConsumedText.SetActive(false);

            EnableBulletConsumedText.SetActive(false);


            hideFeedBackBtn();
            // The weapon hint appears while either of the two commando guns is still locked.
            if (PlayerPrefsX.GetBool("commando_unlock_gun_1") == false || PlayerPrefsX.GetBool("commando_unlock_gun_2") == false)
            {
                weaponTxt.SetActive(true);
            }

            // The dialog appears two seconds later through ShowDialogue, while the ad call below
            // runs at once.
            StartCoroutine(ShowDialogue());
            if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
            {
                ConsoliAds.Instance.ShowInterstitial(3);


            }

        }
        else if (gameStatus == "win")
        {

            gameOverText.SetActive(false);
            pauseText.SetActive(false);

            resumeBtnObj.SetActive(false);
            // Shows the stored coin total; nothing in this method changes it.
            cointext.text = PlayerPrefs.GetInt("coins").ToString();
            showFeedBackBtn();


            Debug.Log("Current Level " + GameManager.Instance.currentLevel);
            // currentLevel is already incremented here: 12 follows a win on level 11, 21 a win on
            // level 20 and 22 a win on the last level, 21, where the support button replaces the
            // next button.
            if (GameManager.Instance.currentLevel == 12)
            {
                nextLevelBtn.SetActive(false);
                SupportUsBtn.SetActive(true);
            }
            else if (GameManager.Instance.currentLevel >= 21)
            {
                nextLevelBtn.SetActive(false);
                SupportUsBtn.SetActive(true);
            }

            StartCoroutine(ShowDialogue());
            if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
            {
                ConsoliAds.Instance.ShowInterstitial(4);


            }

        }
        else if (gameStatus == "pause")
        {
            winText.SetActive(false);
            gameOverText.SetActive(false);
            nextLevelBtn.SetActive(false);
            cointext.enabled = false;


            EnableRemainingtimetext.SetActive(false);

            EnableZombiesKilled.SetActive(false);

            EnableTotalCoinText.SetActive(false);

            EnableTimeConsumedText.SetActive(false);

            EnableBulletConsumedText.SetActive(false);


            hideFeedBackBtn();
            StartCoroutine(ShowPauseDialogue());
        }

    }

    /// <summary>
    /// WaitForSeconds runs on scaled time. The game-over and win paths leave timeScale unchanged,
    /// so this delay elapses normally.
    /// </summary>
    IEnumerator ShowDialogue()
    {
        yield return new WaitForSeconds(2f);
        dialogBox.SetActive(true);

    }

    /// <summary>
    /// The freeze comes after the wait, because a scaled WaitForSeconds started after timeScale
    /// reached 0 would never finish. resumeBtn restores timeScale to 1.
    /// </summary>
    IEnumerator ShowPauseDialogue()
    {
        yield return new WaitForSeconds(0.5f);
        dialogBox.SetActive(true);
        Time.timeScale = 0;
        if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
        {
            ConsoliAds.Instance.ShowInterstitial(2);


        }
    }

    public void hideFeedBackBtn()
    {
        if (GameManager.Instance.currentLevel >= 2)
        {
        }
    }
    public void showFeedBackBtn()
    {
        if (GameManager.Instance.currentLevel >= 2)
        {
        }
    }

    public void resumeBtn()
    {
        // The remaining-time and bullet texts come back here, the other stat texts in resetFinalDialog.
        GameManager.Instance.pauseStatus = false;
        Time.timeScale = 1;
        EnableRemainingtimetext.SetActive(true);
        EnableBulletConsumedText.SetActive(true);



        // resetFinalDialog restores the remaining parts the pause layout hid, except cointext,
        // which gameWin turns back on.
        dialogBox.SetActive(false);
        resetFinalDialog();
    }

    public void mainMenuBtn()
    {
        Application.LoadLevel(1);

    }

    public void replayBtn()
    {
        // gameWin already advanced currentLevel, so a replay after a win steps it back before
        // reloading the same scene.
        if (gameStatus == "win")
            GameManager.Instance.currentLevel--;
        Application.LoadLevel(Application.loadedLevel);

    }

    public void NextBtn()
    {
        // Level N is expected at build index N + 3. A win on level 5 leaves currentLevel at 6, so
        // build index 9 loads.
        Application.LoadLevel(GameManager.Instance.currentLevel + 3);
    }

    void resetFinalDialog()
    {
        gameOverText.SetActive(true);
        pauseText.SetActive(true);
        nextLevelBtn.SetActive(true);
        winText.SetActive(true);
        EnableZombiesKilled.SetActive(true);
        EnableTotalCoinText.SetActive(true);
        EnableTimeConsumedText.SetActive(true);

    }

    public bool isGamePaused()
    {

        // Always returns false, so the pause guards in the input handlers never block them.
        return false;

    }

    /// <summary>
    /// Hides the object named "Box" plus num (num 2 finds "Box2"), counts it and plays a sound. The
    /// third box resets the count, shows HelpDialog2 for two seconds, then starts the timer and
    /// resets initialTime.
    /// </summary>
    IEnumerator loadBoxes(int num)
    {
        Debug.Log("Box number " + num);
        GameObject.Find("Box" + num).SetActive(false);
        GameManager.Instance.numBoxes++;
        GameObject.Find("BoxSound").GetComponent<AudioSource>().Play();

        if (GameManager.Instance.numBoxes == 3)
        {
            GameManager.Instance.numBoxes = 0;
            animateDialog(GameObject.Find("HelpDialog2"), new Vector3(0f, 0.93f, 6f));
            yield return new WaitForSeconds(2f);
            animateDialog(GameObject.Find("HelpDialog2"), new Vector3(0f, 2.6f, 6f));
            GameManager.Instance.startTimer = true;
            initialTime = Time.timeSinceLevelLoad;
            GameManager.Instance.countingStatus = true;
        }


    }
    IEnumerator showNotification(GameObject gameObj)
    {
        // Slides the object to its local origin, then back out after two seconds.
        animateDialog(gameObj, new Vector3(0f, 0f, 6f));
        yield return new WaitForSeconds(2f);
        animateDialog(gameObj, new Vector3(-8f, 0f, 6f));
    }

    void animateDialog(GameObject gameObj, Vector3 points)
    {
        // Positions are local, so every target is relative to the moved object's parent; each move
        // takes 0.5 seconds with a bounce ease.
        iTween.MoveTo(gameObj, iTween.Hash("position", points, "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f));
    }

    /// <summary>
    /// This method is reached by name as the iTween onComplete callback from showDialogafterwait,
    /// so renaming it breaks that link. It freezes the game and then shows an interstitial.
    /// </summary>
    void stopEnvironment()
    {
        Debug.Log("Stop Environment called!");
        Time.timeScale = 0;
        if (gameStatus == "pause")
        {
            if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
            {
                ConsoliAds.Instance.ShowInterstitial(3);
            }

        }
        else if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
        {
            ConsoliAds.Instance.ShowInterstitial(4);
        }
    }
    void resumeEnvironment()
    {
        Time.timeScale = 1;
    }
    void levelMapIndicator()
    {
        GameManager.Instance.ZoomInOutModifier(GameObject.Find("Pin"), 0.5f, 40, 1, 40);
    }

    IEnumerator showDialogafterwait()
    {
        // The pause dialog drops in at once; other states wait three seconds first.
        if (gameStatus == "pause")
        {
            yield return new WaitForSeconds(0f);

        }
        else
        {
            yield return new WaitForSeconds(3f);
        }
        iTween.MoveTo(dialogBox, iTween.Hash("position", new Vector3(0, 0f, 0), "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f, "onComplete", "stopEnvironment", "oncompletetarget", gameObject)); // Dialog Position
    }


    void OnApplicationPause(bool pauseStatus)
    {

    }



    public void rateUsBtn()
    {
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
    }

    public void moreFunBtn()
    {
        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
    }


    /// <summary>
    /// Both giveDonation and noThanksBtn only close this dialog again.
    /// </summary>
    public void supportGame()
    {
        SupportDialog.SetActive(true);

    }

    public void giveDonation()
    {
        SupportDialog.SetActive(false);
    }

    public void noThanksBtn()
    {
        SupportDialog.SetActive(false);
    }
}
