/*
 * Lightning skill. Action starts a coroutine that plays the sound, marks the skill in use, forces
 * the animation and strikes at `position`. It then works through every opponent found there, one
 * at a time, spawning a bolt, dealing damage and a stun of 2, and shaking the camera. Completing
 * the animation clears isUseSkill. listLightning supplies both the strike bolt and the per-target
 * bolts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;


namespace hero
{
    public class HeroWizart_Skill2 : Hero_Skill
    {
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        private string stateSkill;

        [SerializeField]
        private LayerMask layerOpponent;

        float ranger
        {
            get
            {
                return 1;
            }
        }

        float damage
        {
            get
            {
                return GetValueOfSkill(2);
            }
        }

        [SerializeField]
        private GameObject lightningSource;

        List<GameObject> listLightning = new List<GameObject>();

        protected override void Start()
        {
            base.Start();
            hero_Control.AddEventComplete(OnComplete);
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
            StartCoroutine(ActionControl(position, timeSkill));
        }

        IEnumerator ActionControl(Vector3 position, float timeSkill)
        {
            AudioManager.PlaySoundStatic("HeroWizartSkill2");

            isUseSkill = true;
            hero_Control.ForceAnimation(stateSkill, false, 1);

            mainCamera.Camera_Sub.Instance.Vibrate(0.2f);

            // skill Eff
            GameObject skillEff = StaticFunc.PoolingObj(listLightning,
              lightningSource);
            skillEff.SetActive(true);
            skillEff.transform.position = position;

            // Targets are collected once, at the start. isLife is checked per target inside the
            // loop, after earlier waits, so a target that died in the meantime is skipped even if
            // it was found alive.
            Collider2D[] cols = Physics2D.OverlapCircleAll(position, ranger, layerOpponent);
            for (int i = 0; i < cols.Length; i++)
            {
                var ch = cols[i].GetComponent<ICharacter>();
                if (ch != null && ch.isLife() && hero_Control.isInListCanAttack(cols[i].gameObject))
                {
                    //particle
                    GameObject atkEff = StaticFunc.PoolingObj(listLightning,
                      lightningSource);
                    atkEff.SetActive(true);
                    // The bolt is nudged 0.001 along −z from the target.
                    atkEff.transform.position = cols[i].transform.position +
                      new Vector3(0, 0, -0.001f);

                    ch.Hit(damage, gameObject, 0);
                    ch.Stun(2);

                    mainCamera.Camera_Sub.Instance.Vibrate(0.2f);

                    // Hits are staggered by 0.2 s. The fourth target is hit 0.6 s after the first,
                    // wherever it has moved to by then.
                    yield return new WaitForSeconds(0.2f);
                }
            }
        }
    }
}
