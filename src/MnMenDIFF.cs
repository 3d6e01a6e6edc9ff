/*
 * Saves the chosen difficulty as the "DIFF" PlayerPrefs string, which SetDiff, Movesscript,
 * PauseMenu and Menucontrols read.
 */
using UnityEngine;


public class MnMenDIFF : MonoBehaviour
{
    public void easyM()
    {
        PlayerPrefs.DeleteKey("DIFF");
        PlayerPrefs.SetString("DIFF", "EASYMODE");
    }

    public void normalM()
    {
        PlayerPrefs.DeleteKey("DIFF");
        PlayerPrefs.SetString("DIFF", "NORMALMODE");
    }

    public void hardM()
    {
        PlayerPrefs.DeleteKey("DIFF");
        PlayerPrefs.SetString("DIFF", "HARDMODE");
    }
}
