/*
 * Fire hero's third intrinsic. When the control triggers it, and only if skill slot 2 is above
 * level 13 and the hero is alive, it hits every character on the opponent layer within 1 unit of
 * the hero for half the hero's damage. It then turns on a single effect object.
 */
using Spine;
using UnityEngine;

namespace hero
{
    public class HeroFire_SkillIntrinsic3 : MonoBehaviour
    {
        HeroFire_Control heroFire_Control;

        private void Awake()
        {
            this.heroFire_Control = GetComponent<HeroFire_Control>();
        }

        [SerializeField] private LayerMask layerOpponent = default;
        [SerializeField] private GameObject eff = default;
        private bool isIntrinsic3 { get => heroFire_Control.GetLevelSkill(2) > 13; }

        private float ranger { get => 1; }
        private float damage { get => heroFire_Control.heroData.damage * 0.5f; }
        public void SkillAction()
        {
            if (!isIntrinsic3) return;

            if (heroFire_Control.isLife())
            {
                var lsCollider = Physics2D.OverlapCircleAll(transform.position, ranger, (int)layerOpponent);
                foreach (var item in lsCollider)
                {
                    var character = item.GetComponent<ICharacter>();
                    if (character != null)
                        character.Hit(damage, this.gameObject);
                }

                // The effect object is only activated here, not repositioned or pooled.
                eff.SetActive(true);
            }
        }



    }
}
