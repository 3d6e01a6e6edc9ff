using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuButtonController : MonoBehaviour
{
    public AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        // Replaces any source set in the inspector with the AudioSource on this object.
        audioSource = GetComponent<AudioSource>();
    }




}
