/*
 * Counts each left click as a move through GameManager.Movesdo, unless the game is paused or won,
 * and flags the click as a miss by default.
 */
using UnityEngine;

public class MovesTrack : MonoBehaviour
{
    public static bool Wrngclk;
    
    // Update is called once per frame
    private void Update()
    {
        
        if (Input.GetMouseButtonDown(0))
        {
            if (PauseMenu.GameIsPaused)
            {
                Debug.Log("NoActionTaken!!!!");
            }

            else if(!GameManager.won) 
            {
                
                // ball.OnMouseDown sets the opposite values when a ball is clicked, so together
                // the two flags record whether a click hit a ball.
                ball.Ritclk = false;
                Wrngclk = true;
                GameObject.Find("GameManager").GetComponent<GameManager>().Movesdo();
                
            }
            else if (GameManager.won)
            {
                Debug.Log("NoActionTakenDurWIN/LOSE!!!!");
            }
        }
    }

    public void Reclk()
    {
        Wrngclk = false;
    }

}
