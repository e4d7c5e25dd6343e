/*
 * Golem damage intake: each nearby living ally counted by the third intrinsic cuts incoming loss
 * by 3%, so 5 allies turn a loss of 100 into 85.
 */
using UnityEngine;

namespace hero
{
    public class HeroGolem_Receive : Hero_Receive
    {
        private HeroGolem_Control heroGolem_Control;
        protected override void Awake()
        {
            base.Awake();
            this.heroGolem_Control = GetComponent<HeroGolem_Control>();
        }

        protected override void Hit(float loss)
        {
            var subRatio = this.heroGolem_Control.CountAlly * 0.03f;
            loss *= (1 - subRatio);
            base.Hit(loss);
        }
    }
}
