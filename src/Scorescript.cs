using UnityEngine;
using UnityEngine.UI;

public class Scorescript : MonoBehaviour
{
    /// <summary>
    /// Static: shared by every label and kept across scene loads until ResetScore.
    /// </summary>
    public static int scorevalue = 0;
    public Text score;

    // Start is called before the first frame update
    void Start()
    {
        score = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        score.text = "" + scorevalue;
        
    }

    public void ResetScore()
    {
        scorevalue = 0;
    }

    public void Onwin()
    {
        // Color takes 0-1 channels; 215/255 is about 0.84.
        score.color = new Color( 255f/255f, 215f/255f, 0f/255f);
    }

    public void Onlose()
    {
        score.color = Color.red;
    }
    public void OnCount()
    {
        score.color = Color.white;
    }
   
}
