/*
 * Each call to MiniCam flips the "ispress" bool on this object's Animator, starting from false, so
 * calls alternate between setting and clearing it.
 */
using UnityEngine;
using UnityEngine.UI;

public class miniCamScript : MonoBehaviour
{
    private bool isPress;
    private Animator anim;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    public void MiniCam()
    {
        if (!isPress)
        {
            anim.SetBool("ispress", true);
            isPress = true;
        }
        else if (isPress)
        {
            anim.SetBool("ispress", false);
            isPress = false;
        }
    }
}
