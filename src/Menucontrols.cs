/*
 * Handles the main menu buttons and the restart flow. ButtonStart opens the help tutorial on a
 * first run and otherwise loads scene 1. The other buttons swap between the main, options and
 * credits panels, or quit. Restart reloads scene 1 and resets the score and move trackers, and the
 * ad methods call ApptuttiSDK before restarting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using com.apptutti.sdk;

public class Menucontrols : MonoBehaviour
{
    public GameObject OptionsMenu;
    public GameObject CreditsMenu;
    public GameObject MainMenu;

    public void ButtonStart()
    {
        // A "Firsttime" value of 0, which is also what an unset key reads as, sends the player
        // through HelpPanel. HelpPanel's Done then sets the flag and loads scene 1.
        if (PlayerPrefs.GetInt("Firsttime")==0)
        {
            GameObject.Find("HELPMenu").GetComponent<HelpPanel>().Help();
            

        }
        else if(PlayerPrefs.GetInt("Firsttime")==1)
        {
            SceneManager.LoadScene(1);
        }
    }



    public void ButtonOptions()
    {
        MainMenu.SetActive(false);
        OptionsMenu.SetActive(true);

    }

    public void ButtonCredits()
    {
        MainMenu.SetActive(false);
        CreditsMenu.SetActive(true);

    }

    public void ButtonBackC()
    {
        CreditsMenu.SetActive(false);
        MainMenu.SetActive(true);

    }

    public void ButtonBack()
    {
        OptionsMenu.SetActive(false);
        MainMenu.SetActive(true);

    }

    public void ButtonQuit()
    {
        print("APP QUITED");
        Application.Quit();

    }

    public void Restart()
    {
        SceneManager.LoadScene(1);
        // LoadScene completes only after the current frame, so these Find calls still reach the
        // objects of the scene that is loaded now.
        GameObject.Find("GameManager").GetComponent<GameManager>().ResetScore();
        GameObject.Find("GameManager").GetComponent<GameManager>().resetme();


        // Moves are reset only outside easy mode, since easy mode hides the moves display.
        if (PlayerPrefs.GetString("DIFF") != "EASYMODE")
        {
            GameObject.Find("movestrackerUI").GetComponent<Movesscript>().ResetMoves();
        }
        GameObject.Find("scoretrackerUI").GetComponent<Scorescript>().ResetScore();
       
    }

    public void VideoAdPlay()
    {
        // Of the two callbacks passed to IAdsListener, the second restarts the game and the first
        // only logs.
        ApptuttiSDK.GetInstance().RewardedVideoAd
     (
       new IAdsListener
         (
             () => {
                 Debug.Log("onAdsLoadRestartGameAtWon");
             },

             () => { 
                 Restart();
             }
         )

     );
    }

    public void PlayRan()
    {
        // Range with int arguments excludes the upper bound, so roll is 0 to 3. Rolls 0 and 3 show
        // an interstitial first and 1 and 2 restart directly, an even split.
        int roll = UnityEngine.Random.Range(0, 4);
        if (roll == 0)
        {
            InterstitialAd();
            Debug.Log("ONE IS SELECTED");

        }
        else if (roll == 1)
        {
            Restart();
            Debug.Log("TWO IS SELECTED");

        }
        else if (roll == 2)
        {
            Restart();
            Debug.Log("THREE IS SELECTED");

        }
        else if (roll == 3)
        {
            InterstitialAd();
            Debug.Log("FOUR IS SELECTED");

        }
    }

    /// <summary>
    /// Restart runs right after the ad call, not from an ad callback.
    /// </summary>
    public void InterstitialAd()
    {
        ApptuttiSDK.GetInstance().InterstitialAd();
        Restart();
    }
}
