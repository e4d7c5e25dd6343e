/*
 * Archer skill that rains arrows on an area. Action records the target, turns the hero and forces
 * the skill animation. The Spine event registered in Start then calls CallSkill, and the
 * animation's completion clears isUseSkill. CallSkill sends a tracked arrow at each living
 * opponent within the radius, fires ten untargeted arrows at random points for effect, and plays a
 * second sound half a second later. Arrows are reused from listArrow through pooling.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Spine;

namespace hero
{
    public class HeroArcher_SkillFastAttack : Hero_Skill
    {
        [SerializeField, SpineAnimation]
        private string stateSkill;
        [SerializeField, SpineEvent(dataField = "stateSkill")]
        private string eventSkill;
        [SerializeField]
        private LayerMask layerOpponent;

        [SerializeField]
        private GameObject arrowSource;
        private List<GameObject> listArrow = new List<GameObject>();
        private Vector3 posSkill = Vector3.zero;



        /// <summary>
        /// The base Start must run first, because the handlers are registered on hero_Control.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            hero_Control.AddEventComplete(OnComplete);
            hero_Control.AddEvent(OnEvent);
        }


        /// <summary>
        /// Damage happens only on the named event inside the skill animation, not when Action is
        /// called.
        /// </summary>
        private void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (trackEntry.Animation.Name == stateSkill
                && e.Data.Name == eventSkill)
            {
                CallSkill();
            }
        }
        /// <summary>
        /// isUseSkill stays true from Action until this animation finishes.
        /// </summary>
        private void OnComplete(TrackEntry trackEntry)
        {
            if (trackEntry.Animation.Name == stateSkill)
            {
                isUseSkill = false;
            }
        }

        public override void Action(Vector3 position, float timeSkill)
        {
            base.Action(position, timeSkill);


            AudioManager.PlaySoundStatic("HeroArcherSkill2");
            // The stored target is what CallSkill later uses, so the hit area is fixed at cast
            // time.
            posSkill = position;
            hero_Control.RotateFollow(posSkill);
            isUseSkill = true;
            hero_Control.ForceAnimation(stateSkill, false, 1);
        }

        private float ranger
        {
            get { return 1.0f ; }
        }
        private float damage
        {
            // Scales with skill slot 2's level. For example, level 3 gives 20000 + 30000 = 50000.
            get { return 20000 + hero_Control.GetLevelSkill(2) * 10000; }
        }

        void CallSkill()
        {
            Collider2D[] listHit = Physics2D.OverlapCircleAll(posSkill, ranger, layerOpponent);

            for(int i = 0; i < listHit.Length; i++)
            {
                // Assumes every collider on layerOpponent carries an ICharacter component.
                ICharacter character = listHit[i].GetComponent<ICharacter>();
                if (character.isLife())
                {
                    GameObject arrow = StaticFunc.PoolingObj(listArrow, arrowSource);
                    arrow.SetActive(true);
                    Vector3 posEnemy = character.center.position;
                    // Arrows start 10 units above the target and 4 units toward the hero's side,
                    // so they fall diagonally. A hero to the right of the target gives +4.
                    posEnemy.y = posSkill.y + 10;
                    posEnemy.x += (transform.position.x > posSkill.x)? 4 : -4;

                    arrow.transform.position = posEnemy;
                    arrow.GetComponent<ArrowStraight>().Fire(character, damage, Random.Range(0.3f, 0.7f));
                }
            }

            for(int i = 0; i < 10; i++)
            {
                GameObject arrow = StaticFunc.PoolingObj(listArrow, arrowSource);
                arrow.SetActive(true);
                // Random points lie within a box of plus or minus ranger on x. The y offset is
                // scaled by 0.7 and also copied into z.
                float randomPosX = Random.Range(-ranger, ranger);
                float randomPoxY = Random.Range(-ranger, ranger) * 0.7f;
                Vector3 randomPos = posSkill + new Vector3(randomPosX, randomPoxY, randomPoxY);
                

                Vector3 posEnemy = randomPos;
                posEnemy.y = posSkill.y + 10;
                posEnemy.x += (transform.position.x > posSkill.x) ? 4 : -4;
                arrow.transform.position = posEnemy;
                arrow.GetComponent<ArrowStraight>().Fire(randomPos, Random.Range(0.3f, 0.7f));
            }

            Invoke("CallSound", 0.5f);
        }

        private void CallSound()
        {
            AudioManager.PlaySoundStatic("HeroArcherSkill2Action");
        }
    }
}
