/*
 * Steps a help overlay through up to seven pages, showing one at a time. While the overlay is open
 * it hides the menu or pause panel, and it restores that panel, or loads scene 1 on a first run,
 * when Done is pressed. Help opens the overlay on page one. Next and Back find the current page by
 * checking which page object is active in the hierarchy, starting from page one, and swap it for
 * its neighbour. DishKEY selects the flow: "Game" ends on page six and any other value goes on to
 * page seven. The "Firsttime" PlayerPrefs int decides what Done does.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HelpPanel : MonoBehaviour
{

    public GameObject HelpPal;
    public GameObject MenuPanel;
    public GameObject PausePanel;
    public GameObject HelpPA1;
    public GameObject HelpPA2;
    public GameObject HelpPA3;
    public GameObject HelpPA4;
    public GameObject HelpPA5;
    public GameObject HelpPA6;
    public GameObject HelpPA7;
    public GameObject NexBut;
    public GameObject BackBut;
    public GameObject DoneBut;

    /// <summary>
    /// This class compares DishKEY only against "Menu" and "Game". Any other value gets the
    /// seven-page flow but hides and restores neither panel.
    /// </summary>
    public string DishKEY;
    //CHeck which pannel(Menu,Game)


    public void Next()
    {
        // Back is re-shown on every Next press, so it is set active even when Next leaves the game
        // flow's last page unchanged.
        BackBut.SetActive(true);

        // The chain tests pages in order, so if two pages were active at once only the
        // lower-numbered one would advance.
        if(HelpPA1.activeInHierarchy)
        {
            HelpPA1.SetActive(false);
            HelpPA2.SetActive(true);
            BackBut.SetActive(true);
        }
        else if (HelpPA2.activeInHierarchy)
        {
            HelpPA2.SetActive(false);
            HelpPA3.SetActive(true);
            
        }
        else if (HelpPA3.activeInHierarchy)
        {
            HelpPA3.SetActive(false);
            HelpPA4.SetActive(true);
        }
        else if (HelpPA4.activeInHierarchy)
        {
            HelpPA4.SetActive(false);
            HelpPA5.SetActive(true);
        }
        else if (HelpPA5.activeInHierarchy)
        {
            HelpPA5.SetActive(false);
            HelpPA6.SetActive(true);
           
            // In the game flow page six is the last page, so Done replaces Next here. The menu
            // flow keeps Next for one more page.
            if(DishKEY=="Game")
            {
                
                NexBut.SetActive(false);
                DoneBut.SetActive(true);
            }
        }
        else if (HelpPA6.activeInHierarchy)
        {
            // When DishKEY is "Game" this branch does nothing and page six stays showing.
            if (DishKEY != "Game")
            {
                HelpPA6.SetActive(false);
                HelpPA7.SetActive(true);
                NexBut.SetActive(false);
                DoneBut.SetActive(true);
            }
        }


    }

    /// <summary>
    /// Resets the overlay to page one with only Next visible. Later pages are not deactivated here,
    /// so it relies on Done or Back having left them hidden.
    /// </summary>
    public void Help()
    {
        HelpPal.SetActive(true);
        HelpPA1.SetActive(true);
        NexBut.SetActive(true);
        DoneBut.SetActive(false);
        BackBut.SetActive(false);

        //ShowFor Menu 
        if(DishKEY=="Menu")
        {
            MenuPanel.SetActive(false);
        }
        //ShowFor Game 
        else if(DishKEY=="Game")
        {
            PausePanel.SetActive(false);
        }

    }

    /// <summary>
    /// When "Firsttime" is 0 the overlay acts as a first-run tutorial. The flag is set to 1 before
    /// scene 1 loads, so later calls take the second branch. Values other than 0 or 1 make Done do
    /// nothing.
    /// </summary>
    public void Done()
    {
        //run by menu
        //Prefrance==0 
        if (PlayerPrefs.GetInt("Firsttime") == 0)
        {
            HelpPal.SetActive(false);
            HelpPA7.SetActive(false);
            PlayerPrefs.SetInt("Firsttime", 1);
            SceneManager.LoadScene(1);
        }
        //prefrance==1
        else if(PlayerPrefs.GetInt("Firsttime") == 1)
        {
            // Each flow hides the page it ends on, seven for the menu and six for the game, and
            // brings back the panel that Help hid.
            if(DishKEY=="Menu")
            {
                HelpPA7.SetActive(false);
                HelpPal.SetActive(false);
                MenuPanel.SetActive(true);
            }
            else if(DishKEY=="Game")
            {
                HelpPA6.SetActive(false);
                HelpPal.SetActive(false);
                PausePanel.SetActive(true);
            }
        }
        
    }

    public void Back()
    {
        // Page one has no previous page, so only the Back button is hidden.
        if(HelpPA1.activeInHierarchy)
        {
            BackBut.SetActive(false);
        }
        else if(HelpPA2.activeInHierarchy)
        {
            HelpPA2.SetActive(false);
            HelpPA1.SetActive(true);
            BackBut.SetActive(false);
        }
        else if(HelpPA3.activeInHierarchy)
        {
            HelpPA3.SetActive(false);
            HelpPA2.SetActive(true);
        }
        else if (HelpPA4.activeInHierarchy)
        {
            HelpPA4.SetActive(false);
            HelpPA3.SetActive(true);
        }
        else if (HelpPA5.activeInHierarchy)
        {
            HelpPA5.SetActive(false);
            HelpPA4.SetActive(true);
        }
        else if(HelpPA6.activeInHierarchy)
        {
            HelpPA6.SetActive(false);
            HelpPA5.SetActive(true);
           // Leaving the game flow's last page puts Next back in place of Done.
           if(DishKEY=="Game")
            {
                NexBut.SetActive(true);
                DoneBut.SetActive(false);
            }
        }
        else if(HelpPA7.activeInHierarchy)
        {
            // Only the non-game flow reaches page seven, so Next is restored unconditionally.
            HelpPA7.SetActive(false);
            HelpPA6.SetActive(true);
            NexBut.SetActive(true);
            DoneBut.SetActive(false);
        }
    }
}
