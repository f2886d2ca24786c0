/*
 * Holds session state shared by every scene in one lazily created object. It is a plain class, not
 * a component, so it is not tied to any scene and survives scene changes. SelectionScript writes
 * currentLevel and chapterNo before loading a track. UtillitiesFeatures reads currentLevel to
 * decide which buttons to show, and OnCollisionBomb increments NumOfEnemiesHit on each kill.
 * Values are never saved, so they reset to the defaults below when the app restarts.
 */
using UnityEngine;

/// <summary>
/// Singleton class for game managing
/// </summary>
public class GameManager
{
    /// <summary>
    /// Created on the first read of Instance and then reused for the life of the process.
    /// </summary>
    private static GameManager instance;
	
	public int NumOfEnemiesHit = 0;
	public int totalConsumedBullets = 0;
	public bool isGunLocked = false; 
	public int currentCamera = 0;
	public Camera camera = null;
	public float steerAngle = 0;
	public int timerTime = 0;
	public int Money = 0;
	public int mainMenuAdsCounter = 0;
	public int finalSceneAdsCounter = 0;
	public int LevelThreshold = 100;
	public int numBoxes = 0;
    public int SelSceneAdsCounter = 0;
    public int numoflevel = 0;
    public bool isNextLevelLoaded = false;
    public bool IsFirstTimeADMob = false;
    public bool isTheifCaught = false;
    public bool ChangeVelocity = false;
    public bool isReqProduct = false;
	public bool levelwin = false;
	public int speedcar=0;
    public int chartboostCounter = 0;
    public bool isChartBoostEnable = false;
    public int score = 0;
    GameObject gameSound;
    public int PlayerHealth = 50;
    public int NoPassenger = 2;

    public int selectedGun = 1;
    /// <summary>
    /// These three 250 defaults match the Fuelvalue of 250 that LockInApps stores on first launch.
    /// </summary>
    public float FuelValue =250;
	public float WheelValue =250;
	public float EnginValue =250;
    public float levelprogress =0;
    public float Assinglevelprogress =0;
    public float ConstValue = 25;
    public int currentLevel = 1;
    public int selectedTrack = 1;
    public int selectedMode =2;
    public int addCounter;
    public bool restoreButtonClicked = false;
    public int pessngertobeactive = 1;
    public bool pauseStatus = false;
    public bool gameoverStatus= false;
    public int selectedCar = 1;
    public bool IsFirstTime = true;
    public bool startTimer=false;
    public bool countingStatus = false;
    public bool gameoverhitground = false;
    public bool helpEnable = true;
    public int numofwhite =1;
    public int taximodel = 1;
    public int seconSceneAdsCounter;
    public int firstSceneAdsCounter;
    public int numofpessenger;
    public bool taskcomplete = false;
    public bool ispessangerloaded =false;
    public int Fuelrunning =250;
    public  bool isbreakenable = true;
    public bool leveltrue = false;
    public bool pessengertrue = false;
    public int controlls = 1;
    public bool left = false;
    public GameObject pessnger, tutroil,whitespot,redspot,pessngerinto;
    public bool right= false;
    public int chapterNo;
    public int MapChange = 1;
    public int dropdown = 1;
    public int Texturenum =2;
    /// <summary>
    /// A private constructor means the only way to get an object is through Instance.
    /// </summary>
    private GameManager ()
    {
		
    }

    /// <summary>
    /// Lazy getter: the first call allocates the object, and every later call returns the same one.
    /// </summary>
    public static GameManager Instance{
        get{
            if (instance == null)
            {
				instance = new GameManager ();
             
            }
            return instance;
        }
    }

    /// <summary>
    /// Writes the same key that SelectionScript checks before showing an interstitial, so after
    /// this call no ad is shown there.
    /// </summary>
    public void remove_ads()
    {
        PlayerPrefsX.SetBool("cts_unlock_remove_ads",true);
    }


    /// <summary>
    /// Starts an endless ping-pong scale tween: the object grows or shrinks to the given x/y/z
    /// scale over pTime seconds, then returns, and repeats. For example, a time of 0.5 gives one
    /// full cycle per second.
    /// </summary>
    public void ZoomInOutModifier(GameObject pGameObject, float pTime, float pScaleValueX,float pScaleValueY,float pScaleValueZ)
    {

        iTween.ScaleTo(pGameObject, iTween.Hash("x", pScaleValueX,
                                                "y", pScaleValueY,
                                                "z", pScaleValueZ,
                                                "time", pTime,
                                                "loopType", iTween.LoopType.pingPong));
    }

}
