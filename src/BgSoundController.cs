/*
 * Keeps one background-sound object alive across scene loads. The first instance to wake becomes
 * the static instance and is kept through loads. A copy that wakes later in a reloaded scene
 * destroys its own GameObject.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour
{
    private static BgSoundController instance = null;
    public static BgSoundController Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            // Returning here skips DontDestroyOnLoad for the duplicate that is being destroyed.
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(gameObject);
    }
}
