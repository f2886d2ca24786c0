/*
 * Manages the in-level utility tools. Start hides the four projectile objects and the dialog, then
 * shows or hides the utility button by level. Update mirrors the saved tool counts into the
 * labels. Picking a tool resumes time, restores the button, writes the "Utility" pref that
 * OnCollisionBomb reads to choose which tag kills, and activates that tool's object.
 */
using UnityEngine;
using UnityEngine.UI;

public class UtillitiesFeatures : MonoBehaviour
{

    public GameObject Utiltybtn, UtiltyDialouge;
    public Text bombtext, freezetext, fireballtext, foodcanetext;
    public GameObject BombCube, FreezeCube, FireBallCube, FoodCaneCube;

    // Use this for initialization

    void Start()
    {
        BombCube.SetActive(false);
        FreezeCube.SetActive(false);
        FireBallCube.SetActive(false);
        FoodCaneCube.SetActive(false);

        // The button starts visible, so any level not listed below, such as 22 or 0, keeps it.
        Utiltybtn.SetActive(true);
        UtiltyDialouge.SetActive(false);

        // Levels 1, 2, 12 and 13 hide the button; levels 3 to 11 and 14 to 21 show it.
        if (GameManager.Instance.currentLevel == 1)
        {
            Utiltybtn.SetActive(false);
        }

        else if (GameManager.Instance.currentLevel == 2)
        {
            Utiltybtn.SetActive(false);
        }

        else if (GameManager.Instance.currentLevel == 3)
        {
            Utiltybtn.SetActive(true);
        }

        else if (GameManager.Instance.currentLevel == 4)
        {
            Utiltybtn.SetActive(true);
        }

        else if (GameManager.Instance.currentLevel == 5)
        {
            Utiltybtn.SetActive(true);
        }

        else if (GameManager.Instance.currentLevel == 6)
        {
            Utiltybtn.SetActive(true);
        }

        else if (GameManager.Instance.currentLevel == 7)
        {
            Utiltybtn.SetActive(true);
        }

        else if (GameManager.Instance.currentLevel == 8)
        {
            Utiltybtn.SetActive(true);
        }
        else if (GameManager.Instance.currentLevel == 9)
        {
            Utiltybtn.SetActive(true);
        }
        else if (GameManager.Instance.currentLevel == 10)
        {
            Utiltybtn.SetActive(true);

        }

        else if (GameManager.Instance.currentLevel == 11)
        {
            Utiltybtn.SetActive(true);

        }
        else if (GameManager.Instance.currentLevel == 12)
        {
            Utiltybtn.SetActive(false);

        }

        else if (GameManager.Instance.currentLevel == 13)
        {
            Utiltybtn.SetActive(false);

        }

        else if (GameManager.Instance.currentLevel == 14)
        {
            Utiltybtn.SetActive(true);

        }

        else if (GameManager.Instance.currentLevel == 15)
        {
            Utiltybtn.SetActive(true);

        }

        else if (GameManager.Instance.currentLevel == 16)
        {
            Utiltybtn.SetActive(true);

        }

        else if (GameManager.Instance.currentLevel == 17)
        {
            Utiltybtn.SetActive(true);

        }

        else if (GameManager.Instance.currentLevel == 18)
        {
            Utiltybtn.SetActive(true);

        }

        else if (GameManager.Instance.currentLevel == 19)
        {
            Utiltybtn.SetActive(true);

        }

        else if (GameManager.Instance.currentLevel == 20)
        {
            Utiltybtn.SetActive(true);

        }

        else if (GameManager.Instance.currentLevel == 21)
        {
            Utiltybtn.SetActive(true);

        }



    }

    // Update is called once per frame
    void Update()
    {

        // Each label is optional and is refreshed every frame, so changes to the saved counts show
        // without extra calls. A missing key displays 0.
        if (bombtext != null)
        {
            bombtext.text = PlayerPrefs.GetInt("bomb").ToString();
        }
        if (freezetext != null)
        {
            freezetext.text = PlayerPrefs.GetInt("freeze").ToString();
        }
        if (fireballtext != null)
        {
            fireballtext.text = PlayerPrefs.GetInt("fireball").ToString();
        }
        if (foodcanetext != null)
        {
            foodcanetext.text = PlayerPrefs.GetInt("foodcane").ToString();
        }


    }


    /// <summary>
    /// Swaps the utility button for the selection dialog.
    /// </summary>
    public void UtilltyBtnClick()
    {
        Utiltybtn.SetActive(false);
        UtiltyDialouge.SetActive(true);
    }

    /// <summary>
    /// Values 0 to 3 match the tag that OnCollisionBomb accepts for that mode. Any other value does
    /// nothing, and the dialog stays open.
    /// </summary>
    public void UtiltyFeatureIsOn(int Utility)
    {
        switch (Utility)
        {
            case 0:
                // Time scale is reset to 1 so the game runs at normal speed once the dialog
                // closes.
                Time.timeScale = 1;
                UtiltyDialouge.SetActive(false);
                Utiltybtn.SetActive(true);
                ThrowBombOnZombie();
                break;

            case 1:
                Time.timeScale = 1;
                UtiltyDialouge.SetActive(false);
                Utiltybtn.SetActive(true);
                ThrowFreezeOnZombie();
                break;

            case 2:
                Time.timeScale = 1;
                UtiltyDialouge.SetActive(false);
                Utiltybtn.SetActive(true);
                ThrowFireBallOnZombie();
                break;

            case 3:
                Time.timeScale = 1;
                UtiltyDialouge.SetActive(false);
                Utiltybtn.SetActive(true);
                ThrowFoodCaneOnZombie();
                break;
        }
    }

    public void ThrowBombOnZombie()
    {
        // The pref must be written before the projectile can hit, because the collision handler
        // reads it on each impact.
        PlayerPrefs.SetInt("Utility", 0);
        BombCube.SetActive(true);
    }

    public void ThrowFreezeOnZombie()
    {
        PlayerPrefs.SetInt("Utility", 1);
        FreezeCube.SetActive(true);
    }
    public void ThrowFireBallOnZombie()
    {
        PlayerPrefs.SetInt("Utility", 2);
        FireBallCube.SetActive(true);
    }
    public void ThrowFoodCaneOnZombie()
    {
        PlayerPrefs.SetInt("Utility", 3);
        FoodCaneCube.SetActive(true);
    }


}
