/*
 * Plays this object's AudioSource on every left mouse press, whether or not the game is paused.
 */
using UnityEngine;

public class audio : MonoBehaviour
{
    public AudioSource audioSource;


    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            GetComponent<AudioSource>().Play();
        }

    }
}
