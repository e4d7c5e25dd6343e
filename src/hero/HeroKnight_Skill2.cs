/*
 * Damage-over-time aura. Action marks the skill in use, stores its duration and forces the skill
 * animation. That animation's event starts IEAction. Once per second, IEAction hits every
 * ICharacter_Receive within radius 1 of the hero on layerOpponent, then shows the effect.
 * Completing the animation clears isUseSkill, and ResetParam hides the effect and stops the
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;


namespace hero
{
    public class HeroKnight_Skill2 : Hero_Skill
    {
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        private string stateSkill;

        [SerializeField]
        [Spine.Unity.SpineEvent]
        private string eventSkill;

        [SerializeField]
        private LayerMask layerOpponent;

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
            this.timeSkill = timeSkill;
            hero_Control.ForceAnimation(stateSkill, false, 1);

            AudioManager.PlaySoundStatic("HeroKnight_Skill2");
        }

        float timeSkill;

        Vector2 posCheck
        {
            get
            {
                return transform.position;
            }
        }

        float rangerSkill
        {
            get
            {
                return 1;
            }
        }

        float damageSkill
        {
            get
            {
                return GetValueOfSkill(2);
            }
        }

        IEnumerator IEAction()
        {
            effObj.SetActive(true);
            float t = 0;
            // t goes up by 1 before each one-second wait, so the body runs once per second. It
            // runs ceil(timeSkill) times, starting immediately: a timeSkill of 3 gives ticks at 0
            // s, 1 s and 2 s.
            while (t < timeSkill)
            {
                t++;
                // Targets are re-scanned every tick, so enemies entering or leaving the radius
                // mid-skill are picked up or dropped. No life check is made here.
                var cols = Physics2D.OverlapCircleAll(posCheck, rangerSkill, layerOpponent);
                foreach (var item in cols)
                {
                    var ch = item.GetComponent<ICharacter_Receive>();
                    if (ch != null)
                    {
                        // damageSkill is read on every tick, so a level change takes effect
                        // mid-skill. With damageSkill 600 and timeSkill 3, each tick deals 200,
                        // for 600 in total. The hit passes 0 as timeAttack.
                        ch.Hit(damageSkill / timeSkill, this.gameObject, 0);
                    }
                }

                yield return new WaitForSeconds(1);
            }

            effObj.SetActive(false);
        }

        public override void ResetParam()
        {
            base.ResetParam();
            effObj.SetActive(false);
            // Stops IEAction, so no further ticks land after a reset.
            StopAllCoroutines();
        }
    }
}
