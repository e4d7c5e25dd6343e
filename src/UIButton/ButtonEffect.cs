/*
 * Gives a button feedback for events that ButtonEventSystem sends to IButtonEvent components. It
 * plays Hold on press and LiftOut on release, swaps ButtonAvatar between sprites 1 and 0, and
 * plays soundClick on upOver.
 */
using System;
using UnityEngine;
namespace UIButton
{
    public class ButtonEffect : MonoBehaviour, IButtonEvent
    {
        Animator anim;
        [SerializeField] private ButtonAvatar buttonAvatar;
        public Func<bool> rules;
        [SerializeField] private string soundClick;
        void Awake()
        {
            anim = GetComponent<Animator>();
        }
        public void OnEvent(TypeEvent typeEvent)
        {
            // rules can veto only the down event. up and upOver still run after a vetoed press, so
            // the click sound, LiftOut and sprite 0 still happen.
            if (typeEvent == TypeEvent.down && rules != null && !rules())
            {
                return;
            }

            if (typeEvent == TypeEvent.upOver)
            {
                AudioManager.PlaySoundStatic(soundClick);
            }

            if (anim != null)
            {
                // Animations are started only while the object is active in the hierarchy.
                if (typeEvent == TypeEvent.down && gameObject.activeInHierarchy)
                {
                    anim.Play("Hold");
                }
                if (typeEvent == TypeEvent.up && gameObject.activeInHierarchy)
                {
                    anim.Play("LiftOut");
                }
            }
            if (buttonAvatar != null)
            {
                if (typeEvent == TypeEvent.down)
                {
                    buttonAvatar.SetSprite(1);
                }
                else if (typeEvent == TypeEvent.up)
                {
                    buttonAvatar.SetSprite(0);
                }
            }


        }

    }
}
