/*
 * Timed strong state for melee soldiers. Strong plays the strong animation, queues a looping
 * strong idle, and schedules EndStrong after the given seconds. ResetParam ends the state early by
 * cancelling that timer and running EndStrong at once. IsStrong is read elsewhere to block attacks
 * and reduce damage.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

namespace soldier
{
    public class SoldierMelee_Strong : MonoBehaviour
    {
        [SerializeField, SpineAnimation] private string stateStrong;
        [SerializeField, SpineAnimation] private string stateStrongIdle;
        [SerializeField, SpineAnimation] private string stateIdle;
        private bool isStrong;
        public bool IsStrong { get => isStrong; }
        private SoldierMelee_Control soldierMelee_Control;

        private void Awake()
        {
            soldierMelee_Control = GetComponent<SoldierMelee_Control>();
        }

        public void Strong(float time)
        {
            // Ignored while dead or already strong, so a second call does not extend the timer.
            if (soldierMelee_Control.isLife() && isStrong == false)
            {
                isStrong = true;
                Invoke(nameof(EndStrong), time);
                soldierMelee_Control.ClearAnimation();
                soldierMelee_Control.CallAnimation(stateStrong, false, 1f);
                soldierMelee_Control.AddAnimation(stateStrongIdle, true, 1f);
            }
        }

        void EndStrong()
        {
            // Restores idle only for a live soldier, but always clears the flag.
            if (soldierMelee_Control.isLife())
                soldierMelee_Control.CallAnimation(stateIdle, true, 1f);
            isStrong = false;
        }

        public void ResetParam()
        {
            if (isStrong)
            {
                CancelInvoke(nameof(EndStrong));
                EndStrong();
            }
        }
    }
}
