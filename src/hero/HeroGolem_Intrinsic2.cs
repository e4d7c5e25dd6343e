/*
 * Golem's second intrinsic. When skill slot 1 is above level 13 at Start, HP changes put the golem
 * into fury below half HP, swapping the Spine skin, and switch it back when HP rises again. IsFury
 * is read by the attack through the control.
 */
using Spine.Unity;
using UnityEngine;

namespace hero
{
    public class HeroGolem_Intrinsic2 : MonoBehaviour
    {
        private HeroGolem_Control heroGolem_Control;

        [SpineSkin, SerializeField] private string skinNormal = default;
        [SpineSkin, SerializeField] private string skillFury = default;

        private void Awake()
        {
            this.heroGolem_Control = GetComponent<HeroGolem_Control>();
        }

        private bool hasIntrinsic2 { get => this.heroGolem_Control.GetLevelSkill(1) > 13; }
        private void Start()
        {
            if (hasIntrinsic2)
            {
                this.heroGolem_Control.AddEventOnChangeHp(OnChangeHp);
            }
        }

        public bool IsFury { get; private set; } = false;
        private void OnChangeHp(float ratio)
        {
            // Strictly below half: a ratio of 0.5 is normal, 0.49 is fury.
            this.IsFury = (ratio < 0.5f);
            if (IsFury)
            {
                this.heroGolem_Control.SetSkill(skillFury);
            }
            else
            {
                this.heroGolem_Control.SetSkill(skinNormal);
            }
        }
    }
}
