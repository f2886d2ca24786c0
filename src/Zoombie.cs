/*
 * Moves an enemy toward the player and attacks when a forward raycast reaches the "PlayerHurt"
 * object. Update does nothing while GameManager's pause flag is set or until NumOfEnemiesHit
 * reaches zombieType. Each attack takes 5 health, plays an animation and a sound, and starts
 * showBlood. isZoombieReached blocks further attacks until showBlood clears it. StopWalk,
 * StartWalk and StartWalkForFreeze switch walking and the raycast off or on from outside.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// this script for zombie walk and stop when he eats the player


public class Zoombie : MonoBehaviour
{


    /// <summary>
    /// 0 means walk forward, 1 means stand. An attack or StopWalk sets it to 1.
    /// </summary>
    public int zoombieState;
    RaycastHit hit;
    public GameObject player;
    public GameObject blood;
    private GameObject bloodPrefab;
    bool isTextureEnabled;
    /// <summary>
    /// After an attack zoombieState stays 1, so while the ray still hits, the zombie stands and
    /// attacks about once per second. If blood is null this flag is never cleared, and only one
    /// attack happens.
    /// </summary>
    public bool isZoombieReached;
    public Slider slider;
    int playerEnergy;

    public int attackDistance;
    //bullet...
    public Transform target;    //Target to shoot
    public Transform shotPos;   //Position from the shot  is spawn
    public GameObject bullet;   //Bullet prefab
    public float shootAccuracy = 1.5f;
    public float shotDelay = 0.5f;
    /// <summary>
    /// Sets how many enemy hits must be counted before this zombie acts: 0 acts at once, and 3
    /// waits for three hits.
    /// </summary>
    public int zombieType;
    bool isFreeze;
    public float speed = 2f;


    // Use this for initialization
    void Start()
    {

        zoombieState = 0;

        Debug.Log(this.gameObject.transform.GetChild(0).name);
        if(GameManager.Instance.currentLevel < 12)
        {
            // From level 12 on, player keeps the reference assigned in the inspector.
            player = GameObject.Find("Player");
        }
        
        playerEnergy = 50;
        // This sets the shared pause flag, so no zombie moves until other code clears it.
        GameManager.Instance.pauseStatus = true;

    }

    // Update is called once per frame
    void Update()
    {
        if (!GameManager.Instance.pauseStatus)
        {
            if (GameManager.Instance.NumOfEnemiesHit >= zombieType)
            {
                // Turning the whole object makes the local-z Translate and the forward ray both
                // point at the player.
                this.gameObject.transform.LookAt(player.transform);

                if (zoombieState == 0)
               {
                    transform.Translate(0, 0, speed * Time.deltaTime);
                }
                if (!isFreeze)
                {
                    if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, attackDistance))
                    {
                        Debug.DrawLine(transform.position, hit.point, Color.blue);
                        if (hit.collider.gameObject.name == "PlayerHurt")
                        {
                            if (!isZoombieReached)
                            {
                                Debug.Log("Player detected..!");
                              
                                // Only zombies whose object name contains "HeadShot" also fire a
                                // bullet.
                                if(this.gameObject.name.Contains("HeadShot"))
                                StartCoroutine(ShotAction());
                                // showBlood runs up to its first wait at once, so the 5-point loss
                                // comes first for the slider to show it.
                                GameManager.Instance.PlayerHealth = GameManager.Instance.PlayerHealth - 5;
                                StartCoroutine(showBlood());
                                this.gameObject.transform.GetChild(0).GetComponent<Animation>().Play("attack1");
                                zoombieState = 1;
                                isZoombieReached = true;
                                GameObject.Find("Zombieattack").GetComponent<AudioSource>().Play();
                            }
                        }
                    }
                    else
                    {
                        Debug.Log("Nothing detected ..!");
                        isTextureEnabled = false;
                    }
                }
            }
        }
      
    }

   public IEnumerator showBlood()
    {
        if (blood != null)
        {
            blood.SetActive(true);
            slider.value = GameManager.Instance.PlayerHealth;
            yield return new WaitForSeconds(0.5f);
            blood.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            isZoombieReached = false;

        }

    }

    IEnumerator ShotAction()
    {

        Debug.Log("Shoot action called !");
            //Instantiate bullet
            if (bullet != null)
            {
                GameObject enemyBullet = Instantiate(bullet, shotPos.position, Quaternion.LookRotation(target.position - shotPos.position));

                //Wait for random time slightly
                yield return new WaitForSeconds(Random.Range(shotDelay, shotDelay + 2));
                
            }
        
    }

    public void StopWalk()
    {
        zoombieState = 1;
        // isFreeze also skips the raycast, so a frozen zombie cannot attack.
        isFreeze = true;
    }

    public void StartWalk()
    {
        zoombieState = 0;
        isFreeze = false;
        this.gameObject.transform.GetChild(0).GetComponent<Animation>().Play("walk");
        
    }

    /// <summary>
    /// This resumes walking like StartWalk but does not restart the walk animation.
    /// </summary>
    public void StartWalkForFreeze()
    {
        zoombieState = 0;
        isFreeze = false;
    }
}
