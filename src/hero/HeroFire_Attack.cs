/*
 * Drives the fire hero's basic attack. AttackOpponent walks the hero toward a target, then plays a
 * melee clip if it ends up close and level enough, or the far clip otherwise. The clip's attack
 * event lands in OnEvent, which hits directly for melee or launches a pooled fireball for the far
 * clip. OnEvent also keeps two counters across attacks: every fifth attack event triggers the
 * control's Intrinsic3 action, and with intrinsic 1 unlocked every fourth event stuns. ResetParam
 * clears both counters.
 */
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;

namespace hero
{
    public class HeroFire_Attack : Hero_Attack
    {
        [SpineAnimation, SerializeField] private string[] stateAttacks = default;
        [SpineAnimation, SerializeField] private string stateFarAttack = default;
        [SpineAnimation, SerializeField] private string stateIdle = default;

        [SpineEvent, SerializeField] private string eventAttack = default;

        /// <summary>
        /// Looked up on the same object in Awake; Start and the damage and level lookups all depend
        /// on it.
        /// </summary>
        private HeroFire_Control heroFire_Control;

        protected override void Awake()
        {
            base.Awake();
            this.heroFire_Control = GetComponent<HeroFire_Control>();
        }

        protected override void Start()
        {
            base.Start();
            // Subscribes through the fire control, so OnEvent receives every Spine event on the
            // hero and has to filter by event name itself.
            this.heroFire_Control.AddEvent(OnEvent);
        }

        private float damage { get => heroFire_Control.heroData.damage; }

        private int countAttackStun = 0;
        private int CountAttackStun
        {
            get { return countAttackStun; }
            set { countAttackStun = value; }
        }
        private float timeStun { get => 2f; }
        /// <summary>
        /// Intrinsic 1 counts as unlocked once skill slot 0 is above level 13.
        /// </summary>
        private bool hasIntrinsic1 { get => heroFire_Control.GetLevelSkill(0) > 13; }

        private int countAttackSkillIntrinsic3 = 0;
        private void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            // Crit is read once per event so the damage, the direct hit and the fireball callback
            // all agree; a crit doubles damage, e.g. 30 becomes 60.
            var hasCrit = this.hasCrit;
            var damageEff = damage * (hasCrit ? 2 : 1);

            if (e.Data.Name == this.eventAttack)
            {
                var opponent = this.opponent;
                ICharacter iCharacter = opponent.GetComponent<ICharacter>();

                // Counts every attack event, melee or far; on the fifth it resets and fires the
                // Intrinsic3 action, so it triggers on events 5, 10, 15 and so on.
                countAttackSkillIntrinsic3 += 1;
                if (countAttackSkillIntrinsic3 == 5)
                {
                    countAttackSkillIntrinsic3 = 0;
                    heroFire_Control.Intrinsic3Action();
                }

                // Without intrinsic 1 this counter never advances, so isStun stays false.
                if (hasIntrinsic1)
                    CountAttackStun += 1;

                // The fourth counted event stuns and resets the count, so with intrinsic 1 every
                // fourth attack stuns for timeStun (2 s).
                var isStun = (CountAttackStun == 4);
                if (isStun)
                {
                    CountAttackStun = 0;
                }

                if (stateAttacks.Contains(trackEntry.Animation.Name))
                {

                    // Melee path: damage lands at once on the cached target.
                    iCharacter.Hit(damageEff, gameObject, timeAttack);
                    if (isStun)
                        iCharacter.Stun(timeStun);

                    if (hasCrit)
                    {
                        iCharacter.PopTextEff((int)CHARACTER_EFF.WEAKNESS_HIT);
                    }
                }

                if (trackEntry.Animation.Name == this.stateFarAttack)
                {
                    // Far path: stun attacks draw from their own pool and prefab, separate from
                    // normal fireballs; both pools live on this component.
                    GameObject temp = null;
                    if (isStun)
                        temp = StaticFunc.PoolingObj(listWeaponStun, weaponStunSource);
                    else
                        temp = StaticFunc.PoolingObj(listWeapon, weaponSource);

                    temp.SetActive(true);
                    temp.transform.position = this.posAtk.position;
                    var fireBall = temp.GetComponent<FireBall>();
                    fireBall.Fire(gameObject, opponent, damageEff);
                    // Stun and crit text wait for the fireball's collision callback, while damage
                    // is handed to Fire. The lambda captures isStun, hasCrit and iCharacter from
                    // this event, and assigning it replaces any earlier callback on a reused
                    // fireball.
                    fireBall.onCollision = () =>
                    {
                        if (isStun)
                            iCharacter.Stun(timeStun);

                        if (hasCrit)
                        {
                            iCharacter.PopTextEff((int)CHARACTER_EFF.WEAKNESS_HIT);
                        }
                    };
                }
            }
        }

        protected override void AttackOpponent(GameObject opponent)
        {

            base.AttackOpponent(opponent);

            var opponentBody = opponent.GetComponent<ICharacter_Body>();
            // Stops ranger plus half the target's body width short of the target, on the line
            // toward the hero; MoveTowards returns the hero's own position if it is already
            // closer. E.g. target (5,0), hero (0,0), ranger 0.5, sizeBody 0.6 gives (4.2,0).
            var posMoveAttack = Vector3.MoveTowards(opponent.transform.position, this.transform.position, ranger + opponentBody.sizeBody / 2);

            // Stays false while walking and is set back in the MoveTo callback.
            this.moveToAttack = false;
            this.army_Control.MoveTo(posMoveAttack, (finish) =>
            {
                this.moveToAttack = true;
                if (!this.canAttack) return;

                // Melee is chosen only when the stop point is under 1 unit from the target and
                // within 0.3 vertically; in the example above the gap is 0.8 and the y gap 0, so a
                // random melee clip plays. Otherwise stateFarAttack plays.
                string stateAttack = Vector3.Distance(posMoveAttack, opponent.transform.position) < 1f && Mathf.Abs(posMoveAttack.y - opponent.transform.position.y) < 0.3f ? this.stateAttacks[UnityEngine.Random.Range(0, this.stateAttacks.Length)] : this.stateFarAttack;

                this.army_Control.RotateFollow(opponent.transform.position);
                // Speed is clip length over timeAttack, never below 1: a 1.2 s clip with
                // timeAttack 0.6 plays at 2x, while a clip shorter than timeAttack plays at normal
                // speed.
                this.army_Control.CallAnimation(stateAttack, false, Mathf.Max(1, this.hero_Control.GetDuration(stateAttack) / this.timeAttack), true);
                // Idle is queued to follow the attack clip.
                this.army_Control.AddAnimation(this.stateIdle, true, 1f, true);
            });
        }


        List<GameObject> listWeapon = new List<GameObject>();
        List<GameObject> listWeaponStun = new List<GameObject>();
        [SerializeField] private GameObject weaponSource = null;
        [SerializeField] private GameObject weaponStunSource = null;
        [SerializeField] private Transform posAtk = null;

        public override void ResetParam()
        {
            base.ResetParam();
            // Both counters restart so a recycled hero carries no partial stun or Intrinsic3
            // progress.
            this.CountAttackStun = 0;
            this.countAttackSkillIntrinsic3 = 0;
        }

    }
}
