/*
 * At Start, puts the saved music volume (1 by default) onto a slider. SetLevel sends slider
 * changes to the mixer's "MusicVol" parameter and saves them in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SetVolume : MonoBehaviour
{
    public AudioMixer mixer;
    public Slider slider;
    public Slider sliderCH;
    public string DishyKEY;

    void Start()
    {
        // Only the game scene's Chinese layout uses sliderCH, and the menu uses slider for both
        // languages.
        if (PlayerPrefs.GetString("Lang") == "Eng" && DishyKEY == "Menu")
        {
            slider.value = PlayerPrefs.GetFloat("MusicVolume", 1f);
        }
        else if (PlayerPrefs.GetString("Lang") == "Chn" && DishyKEY == "Menu")
        {
            slider.value = PlayerPrefs.GetFloat("MusicVolume", 1f);

        }
        else if(PlayerPrefs.GetString("Lang") == "Chn" && DishyKEY == "Game")
        {
            sliderCH.value = PlayerPrefs.GetFloat("MusicVolume", 1f);
        }
        else if(PlayerPrefs.GetString("Lang") == "Eng" && DishyKEY == "Game")
        {
            slider.value = PlayerPrefs.GetFloat("MusicVolume", 1f);
        }
    }

    public void SetLevel(float sliderValue)
    {
        // Converts the linear slider value to decibels: 1 gives 0 dB, 0.5 gives about -6 dB and
        // 0.1 gives -20 dB.
        mixer.SetFloat("MusicVol", Mathf.Log10(sliderValue) * 20);
        PlayerPrefs.SetFloat("MusicVolume", sliderValue);
        
    }
}
