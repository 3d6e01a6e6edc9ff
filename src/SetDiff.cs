/*
 * Applies the difficulty saved under "DIFF" when the scene starts. It records the mode in three
 * static flags and has GameManager switch mode and run check. When the stored string is empty it
 * falls back to normal and also stores 0 under "Timer", and any other unrecognised string applies
 * nothing.
 */
using UnityEngine;

public class SetDiff : MonoBehaviour
{
    /// <summary>
    /// After any of the four setters exactly one of these is true.
    /// </summary>
    public static bool EASYB;
    public static bool HARDB;
    public static bool NORMALB;

    void Start()
    {
        if (PlayerPrefs.GetString("DIFF") == "EASYMODE")
        {
            EASY();
        }
        else if (PlayerPrefs.GetString("DIFF") == "NORMALMODE")
        {
            NORMAL();
        }
        else if (PlayerPrefs.GetString("DIFF") == "HARDMODE")
        {
            HARD();
        }
        else if(PlayerPrefs.GetString("DIFF") == "")
        {
            Debug.Log("Nothing Found Switching tO Normal");
            NormalUnOn();
        }

    }

    public void EASY()
    {
        EASYB = true;
        HARDB = false;
        NORMALB = false;
       

        GameObject.Find("GameManager").GetComponent<GameManager>().EASYM();
        GameObject.Find("GameManager").GetComponent<GameManager>().check();
    }

    public void HARD()
    {
        EASYB = false;
        HARDB = true;
        NORMALB = false;


        GameObject.Find("GameManager").GetComponent<GameManager>().HARD();
        GameObject.Find("GameManager").GetComponent<GameManager>().check();
    }

    public void NORMAL()
    {
        EASYB = false;
        HARDB = false;
        NORMALB = true;
       

        GameObject.Find("GameManager").GetComponent<GameManager>().Normal();
        GameObject.Find("GameManager").GetComponent<GameManager>().check();
    }

    public void NormalUnOn()
    {
        EASYB = false;
        HARDB = false;
        NORMALB = true;
        // Timer.Start maps a stored 0 to 160 seconds, the normal length.
        PlayerPrefs.DeleteKey("Timer");
        PlayerPrefs.SetInt("Timer", 0);
        GameObject.Find("GameManager").GetComponent<GameManager>().Normal();
        GameObject.Find("GameManager").GetComponent<GameManager>().check();
    }

}
