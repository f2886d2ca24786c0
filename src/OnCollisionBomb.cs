/*
 * Handles projectiles hitting an enemy. The "Utility" pref, written by UtillitiesFeatures when the
 * player picks a tool, chooses which tag counts: 0 bomb, 1 freeze, 2 fireball, 3 food cane. A
 * bomb, fireball or food-cane hit plays a sound and an animation, destroys the projectile, bumps
 * the shared hit count, pays 50 coins, marks this enemy dead and disables its colliders. A freeze
 * hit instead stops every enemy, then restarts the living ones five seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OnCollisionBomb : MonoBehaviour
{
	public Animation anim;
	public ParticleSystem particle;
	public ParticleSystem bombPartical;
    public Transform Bombposition;
    public bool IsZombieDead;
    public GameObject[] AllEnemy;
    // Use this for initialization

    public void AddCoins()
    {
        // GetInt returns 0 for a missing key, so the first payout stores 50.
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 50);
    }
    void Start ()
	{
        GameObject Enemy = GameObject.FindGameObjectWithTag("Enemy");
        

    }
	
	// Update is called once per frame
	void Update ()
    {
		
    }

    IEnumerator FreezeWait()
    {
        // The wait runs on this enemy's component. If this object is destroyed or disabled before
        // five seconds pass, the enemies stay frozen.
        yield return new WaitForSeconds(5);

        GameObject[] AllEnemy = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject Enemy in AllEnemy)
        {
            // Dead enemies stay still. The loop expects each Enemy-tagged object to carry this
            // script, a Zoombie and a child Animation.
            if (Enemy.GetComponent<OnCollisionBomb>().IsZombieDead) continue;
            Enemy.gameObject.GetComponent<Zoombie>().StartWalkForFreeze();
            Enemy.GetComponentInChildren<Animation>().Play();
        }
       
    }
    void OnCollisionEnter (Collision collision)
    {
       
        print(collision.gameObject.name + "****************************************************************ASDAS");

        // Once an enemy is marked dead, all later collisions on it are ignored.
        if (!IsZombieDead)
        {
            // In bomb mode only a Bomb-tagged hit kills: it plays the fall, destroys the bomb, pays
            // coins, marks the zombie dead and turns off its colliders.
            if (PlayerPrefs.GetInt("Utility", 0) == 0)
            {

                if (collision.gameObject.CompareTag("Bomb"))
                {
                    GameObject.Find("AudioSources").transform.Find("BombSource").GetComponent<AudioSource>().Play();
                    print("Bomb Collide with Enemy**********************************************************");

                    gameObject.GetComponent<Zoombie>().StopWalk();

                    if (anim != null)
                    {
                        anim.CrossFade("fallBack");
                    }
                    if (particle != null)
                    {
                        particle.Play();
                    }

                    Destroy(collision.gameObject);
                    GameManager.Instance.NumOfEnemiesHit++;
                    AddCoins();
                    gameObject.GetComponent<Zoombie>().enabled = false;
                    IsZombieDead = true;

                    // With every collider off, later projectiles pass through the body instead of
                    // hitting it again.
                    Collider[] Box = gameObject.GetComponentsInChildren<Collider>();
                    for (int i = 0; i < Box.Length; i++)
                    {
                        Box[i].enabled = false;
                    }
                }


            }
            // A freeze hit marks no enemy dead and pays nothing. It only halts movement.
            if (PlayerPrefs.GetInt("Utility", 0) == 1 && collision.gameObject.CompareTag("Freeze"))
            {
                print("freeze Collide with Enemy***********************************************************************");
                GameObject.Find("AudioSources").transform.Find("FreezeSource").GetComponent<AudioSource>().Play();

                gameObject.GetComponent<Zoombie>().StopWalk();

                // Deactivating the projectile first hides it at once. Destroy completes at the end
                // of the frame.
                collision.gameObject.SetActive(false);
                anim.Stop();
                if (collision.gameObject.CompareTag("Freeze"))
                {
                    Destroy(collision.gameObject);   

                    // Refreshes the array field with every Enemy-tagged object at the moment of
                    // the hit, including this enemy.
                    AllEnemy = GameObject.FindGameObjectsWithTag("Enemy");
               
                    foreach (GameObject Enemy in AllEnemy)
                    {
                        print("Freezing");
                        Enemy.gameObject.GetComponent<Zoombie>().StopWalk();
                        Enemy.GetComponentInChildren<Animation>().Stop();
                    }
                    // FreezeWait later finds the enemies again and resumes walking and animation
                    // for those not yet dead.
                    StartCoroutine(FreezeWait());
                }
            }

            if (PlayerPrefs.GetInt("Utility", 0) == 2 && collision.gameObject.CompareTag("FireBall"))
            {
                print("fireball Collide with Enemy");
                GameObject.Find("AudioSources").transform.Find("FireBallSource").GetComponent<AudioSource>().Play();

                gameObject.GetComponent<Zoombie>().StopWalk();

                collision.gameObject.SetActive(false);
                // This branch uses bombPartical and calls anim without a null check, unlike the
                // bomb branch, so both must be assigned in the inspector.
                anim.CrossFade("fallToFace");
                bombPartical.Play();

                if (collision.gameObject.CompareTag("FireBall"))
                {
                    Destroy(collision.gameObject);
                    GameManager.Instance.NumOfEnemiesHit++;
                    AddCoins();
                    IsZombieDead = true;
                    gameObject.GetComponent<Zoombie>().enabled = false;
                    
                    Collider[] Box = gameObject.GetComponentsInChildren<Collider>();
                    for (int i = 0; i < Box.Length; i++)
                    {
                        Box[i].enabled = false;
                    }

                }
            }

             print (PlayerPrefs.GetInt ("Utility"));
			// The food-cane branch plays an eat animation. It marks the enemy dead and disables
			// colliders, but leaves the Zoombie component enabled.
			if (PlayerPrefs.GetInt ("Utility", 0) == 3 && collision.gameObject.CompareTag ("FoodCane")) 
			{
				print ("foodcane Collide with Enemy");
                GameObject.Find("AudioSources").transform.Find("FoodCaneSource").GetComponent<AudioSource>().Play();

                gameObject.GetComponent<Zoombie>().StopWalk();




                gameObject.GetComponent<Zoombie>().StopWalk();

                collision.gameObject.SetActive(false);
                anim.CrossFade("eat2");
                if (collision.gameObject.CompareTag("FoodCane"))
                {
                    Destroy(collision.gameObject);
                    GameManager.Instance.NumOfEnemiesHit++;
                    AddCoins();
                    IsZombieDead = true;

                    Collider[] Box = gameObject.GetComponentsInChildren<Collider>();
                    for (int i = 0; i < Box.Length; i++)
                    {
                        Box[i].enabled = false;
                    }


                }
            }
		}


    }

}
