/*
 * Difficulty button that stores the chosen mode in PlayerPrefs and shows the sprite for the saved
 * choice. Each selector writes three keys: DIFF holds the mode name, Butttt the button label and
 * Timer a number (EASY 2, NORMAL 0, HARD 1). UPDATESPRITE runs every frame, so the image follows
 * the saved label even when another object changes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DIFFBU : MonoBehaviour
{

    public Sprite Easy;
    public Sprite Normal;
    public Sprite Hard;
    public Sprite NON;
    Image image;
    AudioSource audioSource;

    void Start()
    {
       image = GetComponent<Image>();
        audioSource =GetComponent<AudioSource>();
       UPDATESPRITE();

    }
    void Update()
    {
        UPDATESPRITE();
    }

    public void loadE()
    {

        image.sprite = Easy;
    }
    public void loadH()
    {

        image.sprite = Hard;
    }
    public void loadN()
    {

        image.sprite = Normal;
    }
    public void loadNON()
    {

        image.sprite = NON;
    }
    public void EASYD()
    {
        // The sprite is refreshed before the new keys are written, so the image shows the new
        // choice only from the next Update.
        UPDATESPRITE();
        audioSource.Play();
        PlayerPrefs.DeleteKey("DIFF");
        PlayerPrefs.DeleteKey("Butttt");
        PlayerPrefs.DeleteKey("Timer");
        PlayerPrefs.SetInt("Timer",2);
        PlayerPrefs.SetString("DIFF", "EASYMODE");
        PlayerPrefs.SetString("Butttt", "EASY");

    }
    public void NORMALD()
    {
        UPDATESPRITE();
        audioSource.Play();
        PlayerPrefs.DeleteKey("DIFF");
        PlayerPrefs.DeleteKey("Butttt");
        PlayerPrefs.DeleteKey("Timer");
        PlayerPrefs.SetInt("Timer", 0); 
        PlayerPrefs.SetString("DIFF", "NORMALMODE");
        PlayerPrefs.SetString("Butttt", "NORMAL");
    }
    public void HARDD()
    {
        UPDATESPRITE();
        audioSource.Play();
        PlayerPrefs.DeleteKey("DIFF");
        PlayerPrefs.DeleteKey("Butttt");
        PlayerPrefs.DeleteKey("Timer");
        PlayerPrefs.SetInt("Timer", 1);
        PlayerPrefs.SetString("DIFF", "HARDMODE");
        PlayerPrefs.SetString("Butttt", "HARD");
    }
    
    public void UPDATESPRITE()
    {
        if(PlayerPrefs.GetString("Butttt") == "EASY")
        {

            image.sprite = Easy;
        }else if(PlayerPrefs.GetString("Butttt") == "NORMAL")
        {

            image.sprite = Normal;
        }else if(PlayerPrefs.GetString("Butttt") == "HARD")
        {

            image.sprite = Hard;
        }else if(PlayerPrefs.GetString("Butttt") == "")
        {
            image.sprite = NON;
        }
    }

}
