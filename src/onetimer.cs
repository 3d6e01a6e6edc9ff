using UnityEngine;

/// <summary>
/// Holds the last count sound on "ONETIM". Timer calls callme when the count reaches 0 and Muteme when
/// time runs out.
/// </summary>
public class onetimer : MonoBehaviour
{
    public void callme()
    {
        GetComponent<AudioSource>().Play();
    }

    public void Muteme()
    {
        GetComponent<AudioSource>().mute = true;
    }
}
