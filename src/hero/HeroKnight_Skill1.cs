/*
 * Shield-and-heal skill. Action marks the skill in use, stores its duration and forces the skill
 * animation. That animation's event starts IEAction, which shows the effect, raises IsShield and
 * heals once per second. Completing the animation clears isUseSkill. The shield runs on its own
 * timer, so it can outlast the animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;


namespace hero
{
    public class HeroKnight_Skill1 : Hero_Skill
    {
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        private string stateSkill;

        [SerializeField]
        [Spine.Unity.SpineEvent]
        private string eventSkill;

        [SerializeField]
        private GameObject effObj;

        protected override void Start()
        {
            base.Start();
            hero_Control.AddEvent(OnEvent);
            hero_Control.AddEventComplete(OnComplete);
        }

        void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (trackEntry.Animation.Name == stateSkill)
            {
                if (e.Data.Name == eventSkill)
                {
                    StartCoroutine(IEAction());
                }
            }
        }

        void OnComplete(TrackEntry trackEntry)
        {
            if (trackEntry.Animation.Name == stateSkill)
            {
                isUseSkill = false;
            }
        }

        public override void Action(Vector3 position, float timeSkill)
        {
            base.Action(position, timeSkill);
            isUseSkill = true;
            // Stored for IEAction, which runs later on the animation event.
            this.timeSkill = timeSkill;
            hero_Control.ForceAnimation(stateSkill, false, 1);

            AudioManager.PlaySoundStatic("HeroKnight_Skill1");
        }

        float timeSkill;
        public bool IsShield { get; private set; }
        float heal
        {
            get
            {
                return 30000;
            }
        }

        IEnumerator IEAction()
        {
            effObj.SetActive(true);
            IsShield = true;
            // The fixed total of `heal` is split per tick. With timeSkill 5, each of the 5 ticks
            // heals 6000.
            float _heal = heal / timeSkill;
            float t = 0;
            // Heals before the first wait, so the first tick lands at once. With timeSkill 0 the
            // loop never runs, and the shield goes up and down in the same frame.
            while (t < timeSkill)
            {
                t++;
                hero_Control.Heal(_heal);
                yield return new WaitForSeconds(1);
            }

            effObj.SetActive(false);
            IsShield = false;
        }

        /// <summary>
        /// Hides the effect and drops the shield. HeroKnight_Control stops zeroing damage as soon
        /// as IsShield is false.
        /// </summary>
        public override void ResetParam()
        {
            base.ResetParam();
            effObj.SetActive(false);
            IsShield = false;
        }
    }
}
