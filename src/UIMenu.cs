/*
 * Shows or hides the menu by setting the Animator's "Show" bool.
 */
using UnityEngine;

public class UIMenu : MonoBehaviour
{
    Animator anim;
    private void Awake()
    {
        anim = GetComponent<Animator>();
    }

    public void ShowUI(bool show)
    {
        anim.SetBool("Show", show);
    }
}
