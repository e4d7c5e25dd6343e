/*
 * Golem's second skill, a ground slam. Action marks the skill busy and forces the skill clip. When
 * the clip's skill event fires, StunAllOpponent hits and stuns every receiver on the opponent
 * layer within 10 units of the hero, shows a thunder effect at posHit and shakes the camera.
 * OnComplete clears the busy flag when the clip ends.
 */
using System;
using mainCamera;
using Spine;
using Spine.Unity;
using UnityEngine;

namespace hero
{
    public class HeroGolem_Skill2 : Hero_Skill
    {
        [SpineAnimation, SerializeField] private string stateSkill = default;
        [SpineEvent, SerializeField] private string eventSkill = default;

        [SerializeField] private Transform posHit = default;

        protected override void Start()
        {
            base.Start();

            hero_Control.AddEvent(OnEvent);
            hero_Control.AddEventComplete(OnComplete);
        }

        private void OnComplete(TrackEntry trackEntry)
        {
            if (trackEntry.Animation.Name == this.stateSkill)
            {
                this.isUseSkill = false;
            }
        }

        private void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (trackEntry.Animation.Name == this.stateSkill &&
                e.Data.Name == this.eventSkill)
            {
                StunAllOpponent();
            }
        }

        public override void Action(Vector3 position, float timeSkill)
        {
            base.Action(position, timeSkill);
            this.isUseSkill = true;
            this.hero_Control.ForceAnimation(this.stateSkill);

            AudioManager.PlaySoundStatic("HeroGolem_Skill2");
        }

        /// <summary>
        /// Damage is the skill value for slot 2.
        /// </summary>
        private float damageSkill { get => GetValueOfSkill(2); }
        private float timeStune { get => 5f; }
        [SerializeField] private LayerMask layerOpponent = default;
        private void StunAllOpponent()
        {
            // Radius 10 around the hero, with no attackable-list or life check, unlike the fire
            // skills.
            var colliders = Physics2D.OverlapCircleAll(transform.position, 10, (int)layerOpponent);
            foreach (var item in colliders)
            {
                var iCharacter_Receive = item.GetComponent<ICharacter_Receive>();
                if (iCharacter_Receive != null)
                {
                    iCharacter_Receive.Hit(damageSkill, gameObject);
                    // Each receiver is hit first, then stunned for 5 s.
                    iCharacter_Receive.Stun(timeStune);
                }
            }

            var effBoom = CallEffect.Call(
                (int)POOLING_EFFECT.THUNDER
            );
            effBoom.SetActive(true);
            // The effect sits 5 further on z than posHit; the camera vibration of 0.5 follows the
            // strike.
            effBoom.transform.position = posHit.position + new Vector3(0, 0, 5);
            Camera_Sub.Instance.Vibrate(0.5f);
        }
    }
}
