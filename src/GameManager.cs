/*
 * Tracks a round's score and move counters and switches the win, lose and revive screens in the
 * saved language. Scoreup counts hits toward a goal set by the SetDiff flags, while Movesdo and
 * MovesPlus spend and refund moves outside easy mode. Each change is pushed into
 * Movesscript.movesvalue or Scorescript.scorevalue for display. CheckTHClk picks the PLUS1, PLUS2
 * or MINS1 prefab from the static flags ball.Ritclk and MovesTrack.Wrngclk. Win, Lose and Revive
 * find the timer and tracker objects by name and call them, and a rewarded video can call Revive.
 */
using com.apptutti.sdk;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GameManager : MonoBehaviour
{
    public GameObject winText, winTextCH, loseText, loseTextCH, TryagainButton, TryagainButtonCH, AdsButton, AdsButtonCH, RestButton, RestButtonCH, Balls , Effects , PLUS1, PLUS2, PLUS1S, MINS1;
    public Text scoretrackerUI, movestrackerUI, timerUI;
    public static bool won;
    /// <summary>
    /// Starts at 1 and is reassigned by ResetScore, EASYM, ReviveM, Normal and HARD; Movesdo ends
    /// the round when it reaches 0.
    /// </summary>
    int moves = 1;
    int score = 0;

    void Start()
    {
        check();
    }

    public void CheckTHClk()
    {
        if(MovesTrack.Wrngclk == true && ball.Ritclk == false)
        {
            // The spawned copy is destroyed after 5 seconds, and nothing spawns when both flags
            // are equal.
            Destroy(Instantiate(MINS1), 5f);
        }
        else if(ball.Ritclk == true && MovesTrack.Wrngclk == false)
        {
            Destroy(Instantiate(PLUS1), 5f);
        }
    }
    public void CheckTHClk2()
    {
        if (MovesTrack.Wrngclk == true && ball.Ritclk == false)
        {
            Destroy(Instantiate(MINS1), 5f);
        }
        else if (ball.Ritclk == true && MovesTrack.Wrngclk == false)
        {
            Destroy(Instantiate(PLUS2), 5f);
        }
    }
    public void Scoreup()
    {
        score++;
        Destroy(Instantiate(PLUS1S), 5f);
        Scorescript.scorevalue = score;
        // Example: on easy the sixth Scoreup wins, while normal and hard need 12; Win then sets
        // score back to 0.
        if (SetDiff.EASYB && score >= 6)
        {
            Win();
        }
        else if (SetDiff.HARDB && score >= 12)
        {
            Win();
        }
        else if (SetDiff.NORMALB && score >= 12)
        {
            Win();
        }
    }
    public void Movesdo()
    {
        // Easy mode spends no moves here, so this path never calls Lose on easy.
        if(SetDiff.EASYB == false)
        {
            moves--;
            CheckTHClk();
            Movesscript.movesvalue = moves;
        }
        if(SetDiff.EASYB == false && moves <= 0)
        {
            Lose();
        }
    }
    public void MovesPlus()
    {
        // The first branch runs when neither easy nor hard is set and adds one move; the second
        // runs for hard without normal and adds two, so hard with 3 moves goes to 5.
        if(SetDiff.EASYB == false && SetDiff.HARDB == false)
        {
            moves++;
            CheckTHClk();
            Movesscript.movesvalue = moves;
        }
        else if(SetDiff.EASYB == false && SetDiff.NORMALB == false)
        {
            moves++;
            moves++;
            CheckTHClk2();
            Movesscript.movesvalue = moves;
        }
    }
    public void check()
    {
            Movesscript.movesvalue = moves;
            Scorescript.scorevalue = score;
    }

    public void ResetScore()
    {
        score = 0;
        moves = 0;
        PlayerPrefs.SetInt("Score", 0);
    }
    private void Win()
    {
        won = true;
        // GameObject.Find returns null for an inactive or missing object, so UItimer and the
        // tracker objects must be active when a round ends.
        GameObject.Find("UItimer").GetComponent<Timer>().TimerStopW();
        GameObject.Find("scoretrackerUI").GetComponent<Scorescript>().Onwin();
        Instantiate(Effects);        
        if (PlayerPrefs.GetString("DIFF") != "EASYMODE")
        {
            GameObject.Find("movestrackerUI").GetComponent<Movesscript>().Onwin();
        }
        // A Lang other than Eng or Chn shows no result screen and leaves Balls active.
        if (PlayerPrefs.GetString("Lang") == "Eng")
        {
            winText.SetActive(true);
            RestButton.SetActive(true);
            Balls.SetActive(false);
        }
        else if (PlayerPrefs.GetString("Lang") == "Chn")
        {
            winTextCH.SetActive(true);
            RestButtonCH.SetActive(true);
            Balls.SetActive(false);
        }
        score = 0;
    }
    public void Lose()
    {
        won = true;
        GameObject.Find("UItimer").GetComponent<Timer>().TimerStopL();
        GameObject.Find("scoretrackerUI").GetComponent<Scorescript>().Onlose();
        if (PlayerPrefs.GetString("DIFF") != "EASYMODE")
        {
            GameObject.Find("movestrackerUI").GetComponent<Movesscript>().Onlose();
        }
        if (PlayerPrefs.GetString("Lang") == "Eng")
        {
            loseText.SetActive(true);
            TryagainButton.SetActive(true);
            AdsButton.SetActive(true);
            Balls.SetActive(false);
            winText.SetActive(false);
            RestButton.SetActive(false);
        }
        else if (PlayerPrefs.GetString("Lang") == "Chn")
        {
            loseTextCH.SetActive(true);
            TryagainButtonCH.SetActive(true);
            AdsButtonCH.SetActive(true);
            Balls.SetActive(false);
            winTextCH.SetActive(false);
            RestButtonCH.SetActive(false);
        }
    }
    public void Revive()
    {
        won = false;
        // Undoes Lose: the timer and trackers resume, the lose screen and its buttons hide, Balls
        // return, and moves are set to 8 and shown.
        GameObject.Find("UItimer").GetComponent<Timer>().TimerCont();
        GameObject.Find("scoretrackerUI").GetComponent<Scorescript>().OnCount();
        if (PlayerPrefs.GetString("DIFF") != "EASYMODE")
        {
            GameObject.Find("movestrackerUI").GetComponent<Movesscript>().OnCount();
        }
        if (PlayerPrefs.GetString("Lang") == "Eng")
        {
            loseText.SetActive(false);
            TryagainButton.SetActive(false);
            AdsButton.SetActive(false);
            Balls.SetActive(true);
            winText.SetActive(false);
            RestButton.SetActive(false);
        }
        else if (PlayerPrefs.GetString("Lang") == "Chn")
        {
            loseTextCH.SetActive(false);
            TryagainButtonCH.SetActive(false);
            AdsButtonCH.SetActive(false);
            Balls.SetActive(true);
            winTextCH.SetActive(false);
            RestButtonCH.SetActive(false);
        }
        ReviveM();
        Movesscript.movesvalue = moves;
    }
    public void EASYM()
    {        
        moves = 0;
    }
    public void ReviveM()
    {
        moves = 8;
    }
    public void Normal()
    {
        moves = 30;
    }
    public void HARD()
    {
        moves = 14;
    }
    public void resetme()
    {
        won = false;
    }

    /// <summary>
    /// The second listener action calls Revive, while the first only logs.
    /// </summary>
    public void VideoAdRevive()
    {
        ApptuttiSDK.GetInstance().RewardedVideoAd(new IAdsListener(() =>
        {
            Debug.Log("onAdsLoadThisisRevive");
        }, () =>
        {
            Revive();
        }));
    }
}
