/*
 * Golem hero controller that exposes the fury flag from the second intrinsic and the nearby ally
 * count from the third, so the attack and damage-receive components can read both through one
 * reference.
 */
namespace hero
{
    public class HeroGolem_Control : Hero_Control
    {
        private HeroGolem_Intrinsic2 heroGolem_Intrinsic2;
        private HeroGolem_Intrinsic3 heroGolem_Intrinsic3;
        protected override void Awake()
        {
            base.Awake();
            this.heroGolem_Intrinsic2 = GetComponent<HeroGolem_Intrinsic2>();
            this.heroGolem_Intrinsic3 = GetComponent<HeroGolem_Intrinsic3>();
        }

        public bool IsFury { get => this.heroGolem_Intrinsic2.IsFury; }

        public int CountAlly { get => this.heroGolem_Intrinsic3.CountAlly; }
    }
}
