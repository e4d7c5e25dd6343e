/*
 * Toggles an item panel: it starts closed, each SwapOpenItem flips it, and the state drives the
 * Animator's Open bool and the button sprite (index 0 while open, 1 while closed).
 */
using UnityEngine;

public class GetItemManager : MonoBehaviour {

    [SerializeField]
    private UIButton.ButtonAvatar buttonShowItem;

    bool open = false;

    Animator anim;

    bool Open
    {
        get => open;

        set
        {
            open = value;

            buttonShowItem.SetSprite(value ? 0 : 1);
        }
    }

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void Start()
    {
        OpenItem(false);
    }

    public void SwapOpenItem()
    {
        OpenItem(!Open);
    }

    private void OpenItem(bool open)
    {
        Open = open;

        anim.SetBool("Open", open);
    }
}
