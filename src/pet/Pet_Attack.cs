/*
 * Base attack for pets: it picks one of three Spine attack animations by weight and turns Spine
 * callbacks into per-attack hooks. Start registers OnEvent and OnStart with the army control.
 * OnEvent calls OnEventAttackN when the named attack event fires inside attack animation N, and
 * OnStart calls OnStartAttackN when that animation begins. Subclasses override these empty hooks
 * and read damage or other values through GetProperty, which looks up the pet's current skill
 * level on each call.
 */
using hero;
using Spine;
using Spine.Unity;
using UnityEngine;
using tower;

namespace pet
{
    public class Pet_Attack : Army_Attack
    {
        [SpineAnimation()]
        [SerializeField] protected string stateAttack1;
        [SerializeField][SpineAnimation()]
        protected string stateAttack2;
        [SpineAnimation()]
        [SerializeField] protected string stateAttack3;
        [SerializeField][SpineAnimation()]
        protected string stateIdle;
        [SpineEvent()]
        [SerializeField] protected string eventAttack;
        /// <summary>
        /// Relative weights for the three attacks. Only their ratios matter.
        /// </summary>
        [SerializeField] private int seedAttack1;
        [SerializeField] private int seedAttack2;
        [SerializeField] private int seedAttack3;
        private Pet_Control pet_Control;

        protected override void Awake()
        {
            base.Awake();
            pet_Control = GetComponent<Pet_Control>();
        }
        protected override void Start()
        {
            base.Start();
            army_Control.AddEvent(OnEvent);
            army_Control.AddEventStart(OnStart);
        }
        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);
        }
        protected string GetRandomStateAttack()
        {
            // Example: weights 2, 1, 1 give a seed from 0 to 3. Seeds 0 and 1 pick attack 1, 2
            // picks attack 2, and 3 picks attack 3. If all weights are zero, Range(0, 0) returns 0
            // and attack 3 is chosen.
            int seed = UnityEngine.Random.Range(0, seedAttack1 + seedAttack2 + seedAttack3);
            if ( seed < seedAttack1)
            {
                return stateAttack1;
            }
            else if ( seed < seedAttack1 + seedAttack2)
            {
                return stateAttack2;
            }
            return stateAttack3;
        }
        private void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            // Events with any other name are ignored, even inside an attack animation.
            if (e.Data.Name == eventAttack)
            {
                // These are separate ifs, not else-if. If two attack slots hold the same animation
                // name, both hooks fire.
                if (trackEntry.Animation.Name == stateAttack1)
                {
                    OnEventAttack1();
                }
                if (trackEntry.Animation.Name == stateAttack2)
                {
                    OnEventAttack2();
                }
                if (trackEntry.Animation.Name == stateAttack3)
                {
                    OnEventAttack3();
                }
            }
        }
        protected virtual void OnEventAttack1()
        {

        }
        protected virtual void OnEventAttack2()
        {

        }
        protected virtual void OnEventAttack3()
        {

        }
        private void OnStart(TrackEntry trackEntry)
        {
            if (trackEntry.Animation.Name == stateAttack1)
            {
                OnStartAttack1();
            }
            if (trackEntry.Animation.Name == stateAttack2)
            {
                OnStartAttack2();
            }
            if (trackEntry.Animation.Name == stateAttack3)
            {
                OnStartAttack3();
            }
        }
        protected virtual void OnStartAttack1()
        {

        }
        protected virtual void OnStartAttack2()
        {

        }
        protected virtual void OnStartAttack3()
        {

        }
        /// <summary>
        /// The level is looked up in StaticData for this pet type and skill index on every call, so
        /// the value follows upgrades without any cache.
        /// </summary>
        protected float GetProperty(int skillIndex)
        {
            TypePet type = pet_Control.typePet;
            int level = StaticData.GetLevelSkillPet(type, skillIndex);
            return PropertySkillPet.GetPropertySkill(type, skillIndex, level);
        }
    }
}
