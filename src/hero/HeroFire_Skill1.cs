/*
 * Fire hero's first skill, an explosion at a chosen point. Action stores the point, forces the
 * skill clip and marks the skill busy. When the clip's skill event fires, OnEvent burns and hits
 * every living, attackable opponent within 1 unit of that point. OnComplete clears the busy flag
 * when the clip ends.
 */
using System;
using Spine;
using Spine.Unity;
using UnityEngine;

namespace hero
{
    public class HeroFire_Skill1 : Hero_Skill
    {

        [SerializeField] private LayerMask layerOpponent = default;

        [SpineAnimation, SerializeField] private string stateSkill = default;
        [SpineEvent, SerializeField] private string eventSkill = default;

        /// <summary>
        /// Set in Action and read later in OnEvent, so the blast lands where the last Action aimed.
        /// </summary>
        private Vector3 positionSkill = Vector3.zero;

        private float ranger { get { return 1f; } }
        private float damage { get => GetValueOfSkill(1); }
        /// <summary>
        /// Same value as the burn damage: each target takes it once at once, besides passing it to
        /// Burn with timeBurn (26).
        /// </summary>
        private float damageImediate { get => damage; }
        private float timeBurn { get => 26f; }

        /// <summary>
        /// Pain is added once skill slot 1 is above level 13.
        /// </summary>
        private bool isPain { get => this.hero_Control.GetLevelSkill(1) > 13; }
        private float timePain { get => 5f; }

        protected override void Start()
        {
            base.Start();

            this.hero_Control.AddEventComplete(OnComplete);
            this.hero_Control.AddEvent(OnEvent);
        }

        private void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (e.Data.Name == this.eventSkill)
            {
                // Targets are gathered at event time around the stored point, not around the hero.
                var colliders = Physics2D.OverlapCircleAll(this.positionSkill, ranger, (int)layerOpponent);

                var effBoom = CallEffect.Call(
                    (int)POOLING_EFFECT.EXPLOSIVE
                );
                effBoom.SetActive(true);
                // The +5 on z only shifts the effect's depth.
                effBoom.transform.position = positionSkill + new Vector3(0, 0, 5);

                for (int i = 0; i < colliders.Length; i++)
                {
                    var character = colliders[i].GetComponent<ICharacter>();
                    // Dead characters and ones the control does not list as attackable are
                    // skipped.
                    if (character != null && character.isLife() && hero_Control.isInListCanAttack(colliders[i].gameObject))
                    {
                        character.Burn(damage, timeBurn, this.gameObject);
                        character.Hit(damageImediate, this.gameObject);
                        if (isPain)
                        {
                            character.Pain(timePain);
                        }

                    }
                }
            }
        }

        private void OnComplete(TrackEntry trackEntry)
        {
            if (trackEntry.Animation.Name == this.stateSkill)
            {
                // Clears the busy flag only for this skill's clip; other clips completing leave it
                // set.
                this.isUseSkill = false;
            }
        }

        public override void Action(Vector3 position, float timeSkill)
        {
            base.Action(position, timeSkill);
            this.positionSkill = position;
            this.hero_Control.ForceAnimation(this.stateSkill, false, 1);
            this.hero_Control.RotateFollow(position);
            this.isUseSkill = true;

            AudioManager.PlaySoundStatic("HeroFireSkill1");
        }
    }
}
