/*
 * Keeps one background music player alive across scenes and applies a saved mute setting when it
 * starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BGSoundScript : MonoBehaviour
{
    private static BGSoundScript instance;
    public AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        playmusic();

        // MUTE 1 mutes and 2 unmutes; any other value, including the 0 returned for a key never
        // saved, leaves the source as it is.
        if (PlayerPrefs.GetInt("MUTE") == 1)
        {
            Mute();
        }else if(PlayerPrefs.GetInt("MUTE") == 2)
        {
            UnMute();
        }

        

    }

    public void playmusic()
    {
        GetComponent<AudioSource>().Play();
    }

    public static BGSoundScript Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        // A second copy, for example one that arrives with a newly loaded scene, destroys itself,
        // so the first instance is the one kept.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(gameObject);
    }

    public void Mute()
    {
        audioSource.mute = true;
    }

    public void UnMute()
    {
        audioSource.mute = false;
    }

}
