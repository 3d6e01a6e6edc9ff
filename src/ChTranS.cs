/*
 * Chooses between the English and Chinese main menus from the saved Lang preference. On a first
 * run, judged by Firsttime being 0, it shows both language choices. SetEng and SetChn save the
 * pick, hide the choices and show the matching menu through check.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChTranS : MonoBehaviour
{
    public GameObject MainMenuE, MainMenuC, GameManagerE, GameManagerC, ShakeManagerE, ShakeManagerC,Eng,Chn;

    public string DishTKEY;

    void Start()
    {
        // GetInt returns 0 for a missing key, so a device with no saved Firsttime gets the
        // language picker.
        if(PlayerPrefs.GetInt("Firsttime") == 0)
        {
            CheCKPlayer();
        }
        else if(PlayerPrefs.GetInt("Firsttime") != 0 && PlayerPrefs.GetString("Lang") == "Eng")
        {
            MainEng();
        }
        else if (PlayerPrefs.GetInt("Firsttime") != 0 && PlayerPrefs.GetString("Lang") == "Chn")
        {
            MainChn();
        }

    }
    public void check()
    {
        // Any Lang other than Eng or Chn, such as an unset one, changes neither menu.
        if (PlayerPrefs.GetString("Lang") == "Eng")
        {
            MainEng();
        }
        else if (PlayerPrefs.GetString("Lang") == "Chn")
        {
            MainChn();
        }
    }
    public void CheCKPlayer()
    {
        Chn.SetActive(true);
        Eng.SetActive(true);
    }
    
    public void MainEng()
    {
        MainMenuC.SetActive(false);
        MainMenuE.SetActive(true);
    }
    public void MainChn()
    {
        MainMenuE.SetActive(false);
        MainMenuC.SetActive(true);
    }

   public void SetChn()
    {
        PlayerPrefs.SetString("Lang", "Chn");
        Eng.SetActive(false);
        Chn.SetActive(false);
        check();
    }
    public void SetEng()
    {
        PlayerPrefs.SetString("Lang", "Eng");
        Chn.SetActive(false);
        Eng.SetActive(false);
        check();
    }
}
