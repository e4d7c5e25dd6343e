/*
 * Fire hero's second skill, which drops two fire soldiers at a chosen point. Action refuses points
 * inside the wall layer and shows only a hit effect there. Otherwise it stores the point, forces
 * the skill clip and marks the skill busy. The clip's skill event starts CallSoldier, which places
 * two pooled soldiers 0.2 s apart, each with an explosion that hits attackable opponents near it.
 * OnComplete clears the busy flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;

namespace hero
{
    public class HeroFire_Skill2 : Hero_Skill
    {
        [SerializeField] private LayerMask layerOpponent = default;
        [SerializeField] private LayerMask layerWall = default;

        [SpineAnimation, SerializeField] private string stateSkill = default;
        [SpineEvent, SerializeField] private string eventSkill = default;
        [SerializeField] private GameObject soldierSource = default;

        private Vector3 positionSkill = Vector3.zero;

        /// <summary>
        /// Pool of soldier instances reused across casts.
        /// </summary>
        private List<GameObject> listSoldier = new List<GameObject>();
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
                StartCoroutine(CallSoldier());
            }
        }

        private void OnComplete(TrackEntry trackEntry)
        {
            if (trackEntry.Animation.Name == this.stateSkill)
            {
                this.isUseSkill = false;
            }
        }

        private float damage { get => GetValueOfSkill(2); }

        private float ranger { get { return 1f; } }

        /// <summary>
        /// Pain is gated on skill slot 1's level, as in the first skill.
        /// </summary>
        private bool isPain { get => this.hero_Control.GetLevelSkill(1) > 13; }
        private float timePain { get => 5f; }

        public override void Action(Vector3 position, float timeSkill)
        {
            // A wall at the target returns before base.Action, so the skill is not started and
            // isUseSkill is left unchanged.
            if (StaticFunc.HasCollider(position, this.layerWall))
            {
                var effHit = CallEffect.Call((int)POOLING_EFFECT.HIT);
                effHit.SetActive(true);
                effHit.transform.position = position;
                return;
            }

            base.Action(position, timeSkill);
            this.positionSkill = position;
            this.hero_Control.ForceAnimation(this.stateSkill, false, 1);
            this.hero_Control.RotateFollow(position);
            this.isUseSkill = true;

            AudioManager.PlaySoundStatic("HeroFireSkill2");
        }


        private IEnumerator CallSoldier()
        {
            for (int i = 0; i < 2; i++)
            {
                // Spreads the two soldiers 0.4 apart around the point: i = 0 gives x − 0.2, i = 1
                // gives x + 0.2.
                var posFire = this.positionSkill + new Vector3(i - 0.5f, 0, 0) * 0.4f;

                var soldier = StaticFunc.PoolingObj(listSoldier, this.soldierSource);
                soldier.SetActive(true);

                #region  FixBug getpos() between heros of army
                // Copies y into z before Init and posStand receive the point, tying depth to
                // height; the region name links this to getpos() between heroes of the army.
                posFire.z = posFire.y;
                #endregion

                soldier.GetComponent<ArmyInMap_Init>().Init(posFire);
                soldier.GetComponent<ISoldier>().posStand = posFire;

                var effBoomSome = CallEffect.Call(
                    (int)POOLING_EFFECT.REDEXPLOSIVE
                );
                effBoomSome.SetActive(true);
                // Shifted −0.1 on z from the soldier's point.
                effBoomSome.transform.position = posFire + new Vector3(0, 0, -0.1f);

                var colliders = Physics2D.OverlapCircleAll(posFire, ranger, (int)layerOpponent);
                for (int j = 0; j < colliders.Length; j++)
                {
                    var character = colliders[j].GetComponent<ICharacter>();
                    // Unlike the first skill, there is no isLife check here, only the
                    // attackable-list check.
                    if (character != null && hero_Control.isInListCanAttack(colliders[j].gameObject))
                    {
                        character.Hit(damage, gameObject);
                        if (isPain)
                        {
                            character.Pain(timePain);
                        }
                    }
                }
                // The second soldier and blast follow 0.2 s later; the coroutine stops if the
                // object is deactivated in between.
                yield return new WaitForSeconds(0.2f);
            }

        }
    }
}
