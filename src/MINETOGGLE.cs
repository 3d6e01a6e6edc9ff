/*
 * Keeps a mute setting in step across three places: a static flag, the "MUTE" PlayerPrefs int (1
 * muted, 2 unmuted) and the BGSoundScript on "BG Music". Start reads the stored value, applies it
 * and sets the sprite. Toggle flips the flag, applies it, plays a click and saves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MINETOGGLE : MonoBehaviour
{
    public Sprite ON;
    public Sprite OFF;
    private Image image;
    private AudioSource audioSource;

    /// <summary>
    /// The flag is static, so every instance shares it across scene loads. If "MUTE" is neither 1
    /// nor 2, Start leaves it unchanged.
    /// </summary>
    public static bool toogleison;

    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
        audioSource = GetComponent<AudioSource>();

        //MUTE IS 1
        if(PlayerPrefs.GetInt("MUTE")==1)
        {
            toogleison = true;
        }
        //UNMUTE IS 2
        else if(PlayerPrefs.GetInt("MUTE")==2)
        {
            toogleison = false;
        }
        Check();
        UpdateSprite();
    }

    public void Check()
    {
        if (toogleison)
        {
            GameObject.Find("BG Music").GetComponent<BGSoundScript>().Mute();
        }
        else if (!toogleison)
        {
            GameObject.Find("BG Music").GetComponent<BGSoundScript>().UnMute();
        }
    }

    public void Toggle()
    {
        if (toogleison)
        {
            toogleison = false;
        }
        else
        {
            toogleison = true;
        }
        Check();
        audioSource.Play();
        UpdateSprite();
    }

    /// <summary>
    /// Also saves the flag, so after Start or Toggle the sprite and the stored value always agree.
    /// </summary>
    private void UpdateSprite()
    {
        if (toogleison)
        {
            image.sprite = ON;
            PlayerPrefs.SetInt("MUTE", 1);

        }
        else
        {
            image.sprite = OFF;
            PlayerPrefs.SetInt("MUTE", 2);

        }
    }
}
