/*
 * Pauses and resumes the game from Escape or the pause button and drives the pause, options and
 * help panels. Pause shows the panel set for the "Lang" PlayerPrefs string ("Eng" or "Chn"), turns
 * on the camera's BlurOptimized and sets Time.timeScale to 0, and Resume reverses this. MovesTrack
 * and ball read GameIsPaused to ignore clicks while paused. ButtonMenu clears the pause state and
 * the trackers before loading scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using com.apptutti.sdk;

public class PauseMenu : MonoBehaviour
{

    /// <summary>
    /// The flag is static, so it survives scene loads. Pause sets it, and Resume and ButtonMenu are
    /// the only places here that clear it.
    /// </summary>
    public static bool GameIsPaused;
    public GameObject PauseMenuPanel;
    public GameObject BlurPanel;
    public GameObject Pausebutt;
    public GameObject OptionsMenu;
    


    public GameObject PauseMenuPanelCH;
    public GameObject PausebuttCH;
    public GameObject OptionsMenuCH;



    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(GameIsPaused)
            {
                Resume();
            }
            else
            {
                 Pause();
            }
        }
    }

    public void Resume()
    {
        // For a Lang value other than "Eng" or "Chn" no panel is hidden, but the blur, time scale
        // and flag are still reset.
        if (PlayerPrefs.GetString("Lang") == "Eng")
        {
            PauseMenuPanel.SetActive(false);
            OptionsMenu.SetActive(false);
        }
        else if (PlayerPrefs.GetString("Lang") == "Chn")
        {
            PauseMenuPanelCH.SetActive(false);
            OptionsMenuCH.SetActive(false);
        }
        Camera.main.GetComponent<BlurOptimized>().enabled = false;
        Time.timeScale = 1f;
        GameIsPaused = false;

    }

    void Pause()
    {
        if (PlayerPrefs.GetString("Lang") == "Eng")
        {
            PauseMenuPanel.SetActive(true);
            Pausebutt.SetActive(true);
            OptionsMenu.SetActive(false);
        }
        else if (PlayerPrefs.GetString("Lang") == "Chn")
        {
            PauseMenuPanelCH.SetActive(true);
            PausebuttCH.SetActive(true);
            OptionsMenuCH.SetActive(false);
        }
        Camera.main.GetComponent<BlurOptimized>().enabled = true;
        // A time scale of 0 freezes scaled time, and Timer's Invoke-driven countdown with it.
        // Update still runs, so Escape can still resume.
        Time.timeScale = 0f;
        GameIsPaused = true;

    }

    public void ButtonQuit()
    {
        print("APP QUITED");
        Application.Quit();

    }

    public void OptionsButton()
    {
        if (PlayerPrefs.GetString("Lang") == "Eng")
        {
            Pausebutt.SetActive(false);
            OptionsMenu.SetActive(true);

        }
        else if (PlayerPrefs.GetString("Lang") == "Chn")
        {
            PausebuttCH.SetActive(false);
            OptionsMenuCH.SetActive(true);

        }
    }

    public void BackButt()
    {
        if (PlayerPrefs.GetString("Lang") == "Eng")
        {
            Pausebutt.SetActive(true);
            OptionsMenu.SetActive(false);

        }
        else if (PlayerPrefs.GetString("Lang") == "Chn")
        {
            PausebuttCH.SetActive(true);
            OptionsMenuCH.SetActive(false);

        }
    }

    public void ButtonMenu()
    {
        // Time scale and the pause flag are restored first, because both outlive the scene load
        // that follows.
        Time.timeScale = 1f;
        GameIsPaused = false;
        GameObject.Find("scoretrackerUI").GetComponent<Scorescript>().ResetScore();
        GameObject.Find("GameManager").GetComponent<GameManager>().resetme();
        if (PlayerPrefs.GetString("DIFF") != "EASYMODE")
        {
            GameObject.Find("movestrackerUI").GetComponent<Movesscript>().ResetMoves();
        }
        SceneManager.LoadScene(0);
    }

    public void PauseButt()
    {
        Pause();
    }
    /// <summary>
    /// Each language has its own help overlay object with its own HelpPanel.
    /// </summary>
    public void Help()
    {
        if (PlayerPrefs.GetString("Lang") == "Eng")
        {
            GameObject.Find("HELPMenu").GetComponent<HelpPanel>().Help();

        }
        else if (PlayerPrefs.GetString("Lang") == "Chn")
        {
            GameObject.Find("HELPMenuCH").GetComponent<HelpPanel>().Help();

        }
    }

    /// <summary>
    /// The menu loads right after the ad call, not from an ad callback.
    /// </summary>
    public void InterstitialAdMenu()
    {
        ApptuttiSDK.GetInstance().InterstitialAd();
        ButtonMenu();
        
        Debug.Log("ImageAd");

    }

}
