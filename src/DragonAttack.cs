/*
 * Hurts the player whenever this enemy's trigger touches an object named Player. Each entry takes
 * 10 from the shared GameManager health, plays the attack animation and sound, and flashes the
 * blood overlay while updating the health slider. Leaving the trigger switches back to the fly
 * animation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class DragonAttack : MonoBehaviour
{
    public float shootAccuracy = 1.5f;
    public float shotDelay = 0.5f;
    int zoombieState;

    RaycastHit hit;
    GameObject player;
    public GameObject blood;
    GameObject bloodPrefab;
    bool isTextureEnabled;
    bool isZoombieReached;

    public Slider slider;
    int playerEnergy;

    public int attackDistance;
    public Transform target;
    public Transform shotPos;

    public GameObject bullet;
    public int zombieType;

    public float speed = 2;
    // Use this for initialization
    void Start()
    {
    }

    void OnTriggerEnter(Collider collider)
    {
        // The check matches the object name, not a tag, so the player object must be named exactly
        // Player. Damage is applied once per entry, not per frame spent inside the trigger.
        if (collider.name == "Player")
        {
            Debug.Log("OnTriggerEnter Called !");
            GameManager.Instance.PlayerHealth = GameManager.Instance.PlayerHealth - 10;
            StartCoroutine(showBlood());
            gameObject.GetComponent<Animation>().Play("attack2");
            zoombieState = 1;
            isZoombieReached = true;
            GameObject.Find("Zombieattack").GetComponent<AudioSource>().Play();
        }
    }



    void OnTriggerExit()
    {
        Debug.Log("OnTriggerExit Called !");
        gameObject.GetComponent<Animation>().Play("fly");
    }




    IEnumerator showBlood()
    {
        blood.SetActive(true);
        slider.value = GameManager.Instance.PlayerHealth;
        yield return new WaitForSeconds(0.5f);
        blood.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        isZoombieReached = false;

    }

    // Update is called once per frame
    void Update()
    {


    }
}
