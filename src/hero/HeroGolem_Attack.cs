/*
 * Golem hero's basic attack. AttackOpponent moves the hero beside the target on the x axis and
 * plays a random attack clip. The attack event in OnEvent strikes the cached target and every
 * other opponent within 0.5 of the attack point, then shows a thunder effect. Fury, read from the
 * golem control, doubles damage and halves timeAttack.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

namespace hero
{
    public class HeroGolem_Attack : Hero_Attack
    {
        [SpineAnimation, SerializeField] private string[] stateAttacks = default;
        [SpineAnimation, SerializeField] private string stateIdle = default;

        [SerializeField] private Transform posAttack = default;

        [SpineEvent, SerializeField] private string eventAttack = default;

        private HeroGolem_Control heroGolem_Control;

        protected override void Awake()
        {
            base.Awake();
            this.heroGolem_Control = GetComponent<HeroGolem_Control>();
        }

        protected override void Start()
        {
            base.Start();
            this.hero_Control.AddEvent(OnEvent);
        }

        /// <summary>
        /// Fury doubles base damage and a crit in NormalHitOpponent doubles it again, so a base of
        /// 10 becomes 40 when both apply.
        /// </summary>
        private float damage { get => hero_Control.heroData.damage * (this.heroGolem_Control.IsFury ? 2 : 1); }
        /// <summary>
        /// Halving timeAttack under fury also speeds up the attack clip, since AttackOpponent
        /// divides the clip length by it.
        /// </summary>
        protected override float timeAttack { get => base.timeAttack * (this.heroGolem_Control.IsFury ? 0.5f : 1f); }

        private void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (stateAttacks.Contains(trackEntry.Animation.Name) &&
                e.Data.Name == this.eventAttack)
            {
                var opponent = this.opponent;

                // The cached target may be gone; the splash below still runs.
                if (opponent)
                    NormalHitOpponent(opponent);

                var raderLightning = 0.5f;
                // OverlapCircleAll matches any collider touching the circle, so the Distance check
                // limits the splash to objects whose position is inside the 0.5 radius; the main
                // target is skipped so it is not hit twice.
                var colliders = Physics2D.OverlapCircleAll(this.posAttack.position, raderLightning, (int)this.layerOpponent);
                foreach (var item in colliders)
                {
                    if (item.gameObject != opponent &&
                        (Vector3.Distance(item.transform.position, this.posAttack.position) < raderLightning))
                    {
                        NormalHitOpponent(item.gameObject);
                    }
                }

                var effCallLightning = CallEffect.Call((int)POOLING_EFFECT.THUNDER);
                effCallLightning.SetActive(true);
                effCallLightning.transform.position = this.posAttack.position + new Vector3(0, 0, 5);

                AudioManager.PlaySoundStatic("HeroGolem_Attack");
            }
        }

        private void NormalHitOpponent(GameObject opponent)
        {
            // Each target rolls crit separately.
            var hasCrit = this.hasCrit;
            var damageEff = damage * (hasCrit ? 2 : 1);

            var iCharacter = opponent.GetComponent<ICharacter>();
            if (iCharacter != null)
                iCharacter.Hit(damageEff, this.gameObject, timeAttack);

            if (hasCrit && iCharacter != null)
            {
                iCharacter.PopTextEff((int)CHARACTER_EFF.WEAKNESS_HIT);
            }
        }

        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);

            var opponentBody = opponent.GetComponent<ICharacter_Body>();
            var posMoveAttack = opponent.transform.position;
            // Stands ranger plus half the body width away, on the side facing the hero, keeping
            // the target's y. E.g. target x 5, hero x 0, ranger 1, sizeBody 2 gives x 3; a hero at
            // x 8 gives x 7.
            posMoveAttack.x = posMoveAttack.x > this.transform.position.x ? posMoveAttack.x - this.ranger - opponentBody.sizeBody / 2 : posMoveAttack.x + this.ranger + opponentBody.sizeBody / 2;

            this.moveToAttack = false;
            this.army_Control.MoveTo(posMoveAttack, (finish) =>
            {
                this.moveToAttack = true;
                if (this.canAttack)
                {
                    this.army_Control.RotateFollow(opponent.transform.position);

                    string stateAttack = null;
                    stateAttack = this.stateAttacks[UnityEngine.Random.Range(0, this.stateAttacks.Length)];

                    // Speed is clip length over timeAttack, floored at 1.
                    this.hero_Control.CallAnimation(stateAttack, false, Mathf.Max(1, this.hero_Control.GetDuration(stateAttack) / this.timeAttack));
                    this.hero_Control.AddAnimation(this.stateIdle, true, 1f);
                }
            });
        }
    }
}
