/*
 * Handles a click on a ball. Unless the game is paused it scores and counts a move through
 * GameManager, marks the click as a hit for MovesTrack, destroys the ball, shakes the screen and
 * spawns a coloured death effect chosen by COLORKEY. MovesTrack shares the static Ritclk flag and
 * clears it on each move it counts.
 */
using UnityEngine;

public class ball : MonoBehaviour
{
    public static bool Ritclk;
    public GameObject DeadEffectPINK;
    public GameObject DeadEffectPURP;
    public GameObject DeadEffectYELL;
    public GameObject DeadEffectGREEN;
    public GameObject DeadEffectBLUE;
    public Shake shake2;

    /// <summary>
    /// Compared against "PI", "PU", "GR", "YE" and "BL", and any other value spawns no effect.
    /// </summary>
    public string COLORKEY;

    void Start()
    {
        shake2 = GameObject.Find("Shake Manager").GetComponent<Shake>();

    }

   

    private void OnMouseDown()
    {
        if (PauseMenu.GameIsPaused)
        {
            Debug.Log("UDirtyCheater");
        }
        else 
        {
            MovesTrack.Wrngclk = false;
            Ritclk = true;
            GameObject.Find("GameManager").GetComponent<GameManager>().Scoreup();

            GameObject.Find("GameManager").GetComponent<GameManager>().MovesPlus();
            
           
            // Destroy takes effect only after the current frame, so the code below can still read
            // this ball's transform and shake reference.
            Destroy(gameObject);
            shake2.CamShake();

            if (COLORKEY == "PI")
            {
                GameObject clone = Instantiate(DeadEffectPINK, transform.position, Quaternion.identity);
                // Each effect clone is removed after 5 seconds.
                Destroy(clone, 5);
            }
            else if (COLORKEY == "PU")
            {
                GameObject clone = Instantiate(DeadEffectPURP, transform.position, Quaternion.identity);
                Destroy(clone, 5);
            }
            else if (COLORKEY == "GR")
            {
                GameObject clone = Instantiate(DeadEffectGREEN, transform.position, Quaternion.identity);
                Destroy(clone, 5);
            }
            else if (COLORKEY == "YE")
            {
                GameObject clone = Instantiate(DeadEffectYELL, transform.position, Quaternion.identity);
                Destroy(clone, 5);
            }
            else if (COLORKEY == "BL")
            {
                GameObject clone = Instantiate(DeadEffectBLUE, transform.position, Quaternion.identity);
                Destroy(clone, 5);
            }
        }
        
    }




}
