/*
 * Animation event target that plays the click sound held by the linked menu button controller.
 */
using UnityEngine;

public class AnimatorFunctions : MonoBehaviour
{
    [SerializeField]
    public MenuButtonController menuButtonController;

    void HereClickmeplzz()
    {
        menuButtonController.audioSource.Play();
    }
}
