/*
 * Melee attack for tower-spawned soldiers, with stats that depend on the owning tower land. Hell
 * fire multiplies damage by 9 and divides attack time by 1.2, while a wizard tower with energy
 * quarters attack time outside hell fire. At level 4 a swing can crit for 5x damage. At level 5
 * every tenth swing starts an 8-second strong state, during which canAttack is false. Opponents
 * far from the tower are rejected. A shared static flag lets only one voice line start per
 * 5-second window across all instances.
 */
using Spine;
using Spine.Unity;
using tower;
using UnityEngine;

namespace soldier
{
    public class SoldierMelee_Attack : Army_Attack
    {
        [SerializeField, SpineAnimation] private string stateAttack;
        [SerializeField, SpineAnimation] private string stateCritAttack;
        [SerializeField, SpineAnimation] private string stateIdle;
        [SerializeField, SpineEvent] private string eventAttack;
        [SerializeField, SpineEvent] private string eventCrit;
        private int countAttack;
        private SoldierMelee_Control soldierMelee_Control;
        /// <summary>
        /// Static, so every melee soldier shares it: while it is true, no soldier starts a voice
        /// line.
        /// </summary>
        static bool callVoice;
        /// <summary>
        /// Set when the swing is chosen and read when the attack event fires, so the damage matches
        /// the crit or normal animation that was played.
        /// </summary>
        bool hasCrit;

        /// <summary>
        /// A soldier in the strong state cannot start attacks.
        /// </summary>
        protected override bool canAttack { get { return base.canAttack && !soldierMelee_Control.isStrong; } }
        /// <summary>
        /// Uses the tower land's soldier flag position in place of the base value.
        /// </summary>
        protected override Vector3 posCheckAttack { get { return soldierMelee_Control.iTowerLand.posFlagSoldier; } }
        private float damage { get { return army_Control.armyData.damage * (soldierMelee_Control.iTowerLand.isHellFire ? 9f : 1f); } }
        protected override float timeAttack
        {
            get
            {
                // Worked example: a base of 1.2s under hell fire gives 1.2/1.2 = 1.0s; without
                // hell fire but with a charged wizard tower it gives 0.3s. The result never drops
                // below the attack animation's length, so a 0.8s animation lifts 0.3s to 0.8s.
                return Mathf.Max(
                    (base.timeAttack * (soldierMelee_Control.iTowerLand.isHellFire ? (1f / 1.2f) : 1f) * (hasWizartEnergy && !soldierMelee_Control.iTowerLand.isHellFire ? 0.25f : 1f)),
                    army_Control.GetDuration(stateAttack));
            }
        }

        private bool hasWizartEnergy
        {
            get
            {
                // Takes the first wizard tower in the land's tower list; if there is none, or it
                // has no energy, there is no speed bonus.
                ITowerWizart iTowerWizart = soldierMelee_Control.iTowerLand.listTower.Find(x => x.TypeTower == TypeTower.towerWizart) as ITowerWizart;
                return iTowerWizart != null && iTowerWizart.HasEnergy;
            }
        }

        public int CountAttack
        {
            get => countAttack;
            set
            {
                // Reaching 10 resets the counter to 0 and calls Strong(8f), so it is the tenth
                // counted swing that triggers the strong state.
                if (value == 10)
                {
                    value = 0;
                    soldierMelee_Control.Strong(8f);
                }
                countAttack = value;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            soldierMelee_Control = GetComponent<SoldierMelee_Control>();
        }

        protected override void Start()
        {
            base.Start();
            army_Control.AddEvent(OnEvent);
        }

        protected override bool AcceptMultiOpponent(GameObject opponent)
        {
            // Also rejects opponents farther from the tower than its range plus this soldier's
            // reach plus 0.2; for example, tower range 3 and ranger 1 allow up to 4.2.
            return (base.AcceptMultiOpponent(opponent) && Vector3.Distance(soldierMelee_Control.iTowerLand.position, opponent.transform.position) <= soldierMelee_Control.iTowerLand.ranger + ranger + 0.2f);
        }

        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);
            ICharacter_Body character_Body = opponent.GetComponent<ICharacter_Body>();
            Vector3 destination = opponent.transform.position;
            destination.x = destination.x > transform.position.x ? destination.x - ranger - character_Body.sizeBody / 2 : destination.x + ranger + character_Body.sizeBody / 2;

            moveToAttack = false;
            army_Control.MoveTo(destination, (isSuccess) =>
            {
                moveToAttack = true;
                if (canAttack)
                {
                    army_Control.RotateFollow(opponent.transform.position);
                    // Only level 4 can crit, and the roll is made once per swing, here.
                    hasCrit = soldierMelee_Control.Level == 4 &&
                        StaticFunc.RandomProbability(20f);

                    army_Control.CallAnimation(!hasCrit ? stateAttack : stateCritAttack, false, 1f, true);
                    army_Control.AddAnimation(stateIdle, true, 1f, true);

                    if (soldierMelee_Control.Level == 5)
                        CountAttack++;
                }
            });

            // The first melee soldier to attack plays one of eight voice lines (integer Range
            // 1..8); the others stay quiet until the flag clears 5 seconds later.
            if (!callVoice)
            {
                callVoice = true;
                AudioManager.PlaySoundStatic("SoldierMelee_Voice" + Random.Range(1, 9).ToString());
                // CallVoiceReset runs on this instance but clears the static flag for every
                // soldier.
                Invoke(nameof(CallVoiceReset), 5);
            }
        }

        private void CallVoiceReset()
        {
            callVoice = false;
        }

        void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (e.Data.Name == eventAttack && opponent != null)
            {
                ICharacter_Receive character_Receive = opponent.GetComponent<ICharacter_Receive>();
                // A crit multiplies the already boosted damage by 5, e.g. a base of 10 under hell
                // fire becomes 90 and then 450.
                var _damage = damage * (hasCrit ? 5f : 1);
                character_Receive.Hit(_damage, gameObject, timeAttack);
                AudioManager.PlaySoundStatic("Soldier_Attack" + Random.Range(1, 4).ToString());
            }

            // eventCrit only shows the crit text; the extra damage is applied by the attack event
            // above.
            if (e.Data.Name == eventCrit && opponent != null)
            {
                opponent.GetComponent<ICharacter_Receive>().PopTextEff(TypeTextEff.Crit);
            }
        }

        public override void ResetParam()
        {
            base.ResetParam();
            // Goes through the CountAttack setter, so setting it to 0 never triggers the strong
            // state.
            CountAttack = 0;
        }
    }
}
