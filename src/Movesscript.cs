/*
 * Shows the static move count in a Text every frame, tinted gold on a win, red on a loss and white
 * while counting. In easy mode Start hides the display object and the colour methods do nothing.
 */
using UnityEngine;
using UnityEngine.UI;



public class Movesscript : MonoBehaviour
{
    /// <summary>
    /// The count is static, so all instances share it and it outlives scene loads unless ResetMoves
    /// clears it.
    /// </summary>
    public static int movesvalue;
    public Text moves;
    public GameObject MOVESGA;

    // Start is called before the first frame update
    void Start()
    {
        moves = GetComponent<Text>();
        if (PlayerPrefs.GetString("DIFF") == "EASYMODE")
        {
            DIS();
        }
    }

    // Update is called once per frame
    void Update()
    {
        moves.text = "" + movesvalue;
    }

    public void ResetMoves()
    {
        movesvalue = 0;
    }


    public void Onwin()
    {
        if(PlayerPrefs.GetString("DIFF")!= "EASYMODE")
        {
            // This is the same gold that Timer.GOLD uses.
            moves.color = new Color(1, 0.84313726f, 0, 1);
        }
        
    }
    public void Onlose()
    {
        if (PlayerPrefs.GetString("DIFF") != "EASYMODE")
        {
            moves.color = Color.red;
        }
        
    }

    public void OnCount()
    {
        if (PlayerPrefs.GetString("DIFF") != "EASYMODE")
        {
            moves.color = Color.white;
        }
        
    }

    public void DIS()
    {
        MOVESGA.SetActive(false);
    }
}
