/*
 * Plays a screen shake by firing animator triggers on the camera, the UI and several HUD elements.
 * Each call picks one of three variants at random. Both BOUN animators always get "SHAKE", while
 * the camera, UI, score, moves and pause-button animators get trigger names specific to the
 * variant. ball calls CamShake when a ball is clicked.
 */
using UnityEngine;

public class Shake : MonoBehaviour
{
    public Animator camAnim;
    public Animator UIAnim;
    public Animator sake4scoreAnim;
    public Animator sake4movesAnim;
    public Animator sake4paubAnim;
    public Animator BOUNAnim;
    public Animator BOUN2Anim;
    public void CamShake()
    {
        // Range(0, 3) with ints returns 0, 1 or 2 with equal chance, one value per branch.
        int shakeSet = Random.Range(0, 3);

        if (shakeSet == 0)
        {
            camAnim.SetTrigger("shake");
            BOUNAnim.SetTrigger("SHAKE");
            BOUN2Anim.SetTrigger("SHAKE");
            UIAnim.SetTrigger("shake");
            sake4movesAnim.SetTrigger("sake4moves1");
            sake4paubAnim.SetTrigger("sake4paub1");
            sake4scoreAnim.SetTrigger("sake4score1");

        }
        else if (shakeSet == 1)
        {
            camAnim.SetTrigger("shakeCam1");
            UIAnim.SetTrigger("shakeUI3");
            BOUNAnim.SetTrigger("SHAKE");
            BOUN2Anim.SetTrigger("SHAKE");
            sake4movesAnim.SetTrigger("sake4moves2");
            sake4paubAnim.SetTrigger("sake4paub2");
            sake4scoreAnim.SetTrigger("sake4score2");

        }
        else if (shakeSet == 2)
        {
            camAnim.SetTrigger("shakeCam2");
            UIAnim.SetTrigger("shakeUI4");
            BOUNAnim.SetTrigger("SHAKE");
            BOUN2Anim.SetTrigger("SHAKE");
            sake4movesAnim.SetTrigger("sake4moves3");
            sake4paubAnim.SetTrigger("sake4paub3");
            sake4scoreAnim.SetTrigger("sake4score3");
        }
    }
}
