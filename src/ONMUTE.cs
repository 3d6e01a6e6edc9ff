using UnityEngine;
using UnityEngine.UI;
public class ONMUTE : MonoBehaviour
{
    private Image image;
    public Sprite ON;
    public Sprite OFF;

    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame: MUTE 1 shows ON, 2 shows OFF; an unset key reads 0 and leaves the
        // current sprite.
        if (PlayerPrefs.GetInt("MUTE") == 1)
        {
            ONTHE();
        }   else if ( PlayerPrefs.GetInt("MUTE") == 2)
        {
            OFFTHE();
        }
    }
    public void ONTHE()
    {
        image.sprite = ON;
    }
    public void OFFTHE()
    {
        image.sprite = OFF;
    }
}
