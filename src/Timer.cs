/*
 * Runs the level countdown, shown as mm:ss and updated once a second through Invoke, and reports a
 * loss to GameManager when it reaches zero. The start length comes from the "Timer" PlayerPrefs
 * int: 1 gives 100 s, 0 gives 160 s and 2 gives 180 s. In the last ten seconds the text alternates
 * red and white, and from five down one of six AudioSources plays each tick. TimerStopW and
 * TimerStopL stop it, and TimerCont restarts it with 45 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public Text timerUI;

    public AudioSource[] sound;
    public AudioSource audioSourc6e;
    public AudioSource audioSourc5e;
    public AudioSource audioSourc4e;
    public AudioSource audioSourc3e;
    public AudioSource audioSourc2e;
    public AudioSource audioSourc1e;


    /// <summary>
    /// This initial value is kept only when "Timer" holds none of 0, 1 or 2.
    /// </summary>
    private int secondsLeft = 2;
    private bool timerFinished;

    private void Start()
    {
        if (PlayerPrefs.GetInt("Timer") == 1)
        {
            secondsLeft = 100;
            Debug.Log("HARDTIMR");
        }
        else if(PlayerPrefs.GetInt("Timer") == 0)
        {
            secondsLeft = 160;
            Debug.Log("NORTIMR");
        }
        else if(PlayerPrefs.GetInt("Timer") == 2)
        {
            secondsLeft = 180;
            Debug.Log("EASYTIMR");
        }
        countDownTimer();

        
        
        // Needs at least six AudioSource components on this object, taken in component order.
        sound= GetComponents<AudioSource>();
        audioSourc6e = sound[0];
        audioSourc5e = sound[1];
        audioSourc4e = sound[2];
        audioSourc3e = sound[3];
        audioSourc2e = sound[4];
        audioSourc1e = sound[5];

    }







    private void countDownTimer()
    {
        if (timerFinished)
        {
            return;
        }
        else
        {
            if (secondsLeft > 0)
            {
                // For example, 125 seconds shows "02:05".
                TimeSpan timespan = TimeSpan.FromSeconds(secondsLeft);
                timerUI.text = timespan.Minutes.ToString("00") + ":" + timespan.Seconds.ToString("00");
                // The checks below see the value after this decrement, so when "00:05" is shown
                // secondsLeft is already 4 and the text turns red.
                secondsLeft--;
                // Schedules the next tick one second later. The chain ends once timerFinished is
                // set or zero is reached.
                Invoke("countDownTimer", 1.00f);
            }
            else
            {
                // At zero the timer mutes through onetimer, finishes in red, shows 00:00 and
                // reports the loss.
                GameObject.Find("ONETIM").GetComponent<onetimer>().Muteme();
                TimerStopL();
                timerUI.text = "00:00";
                GameObject.Find("GameManager").GetComponent<GameManager>().Lose();
            }
        }
        if (secondsLeft == 10)
        {
            RED();
        }
        if (secondsLeft == 9)
        {
            WHITE();
        }

        if (secondsLeft == 8)
        {
            RED();
        }
        if (secondsLeft == 7)
        {
            WHITE();
        }
        if (secondsLeft == 6)
        {
            RED();
        }
        if (secondsLeft == 5)
        {
            audioSourc6e.Play();
            WHITE();
        }
        if (secondsLeft == 4)
        {
            audioSourc5e.Play();
            RED();

        }
        if (secondsLeft == 3)
        {
            audioSourc4e.Play();
            WHITE();

        }
        if (secondsLeft == 2)
        {
            audioSourc3e.Play();
            RED();

        }
        if (secondsLeft == 1)
        {
            audioSourc2e.Play();
            WHITE();
        }

        // secondsLeft is already 0 on the tick that shows 00:01, so this runs then and again on
        // the losing call one second later.
        if (secondsLeft == 0)
        {
            callMeIfUNeedMe();
        }
        if (secondsLeft == 0)
        {
            RED();
        }
    }


    public void TimerStopW()
    {
        GOLD();
        timerFinished = true;
    }


    public void TimerStopL()
    {
        RED();
        timerFinished = true;
    }

    /// <summary>
    /// Starts a new Invoke chain from 45 seconds, so it assumes the earlier chain has already
    /// ended.
    /// </summary>
    public void TimerCont()
    {
        WHITE();
        secondsLeft = 45;
        timerFinished = false;
        countDownTimer();
    }


    public void GOLD()
    {
        timerUI.color = new Color(1, 0.84313726f, 0, 1);

    }

    public void RED()
    {
        timerUI.color = Color.red;
    }

    public void WHITE()
    {
        timerUI.color = Color.white;
    }

    public void callMeIfUNeedMe()
    {
        GameObject.Find("ONETIM").GetComponent<onetimer>().callme();
    }
    /// <summary>
    /// These only set the remaining count and do not restart a finished countdown.
    /// </summary>
    public void EASYM()
    {
        secondsLeft = 180;
    }
    public void Normal()
    {
        secondsLeft = 160;
    }
    public void HARD()
    {
        secondsLeft = 100;
    }

}
