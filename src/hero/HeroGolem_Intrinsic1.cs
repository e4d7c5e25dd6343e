/*
 * Golem's first intrinsic, a periodic lightning strike. If skill slot 0 is above level 13 at
 * Start, a coroutine loops forever. Each pass waits until the hero is alive and hits the first
 * living opponent within 2 units with a pooled lightning effect, then rests 5 s; when nothing is
 * found it polls again after 0.5 s. The level is checked only at Start.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace hero
{
    public class HeroGolem_Intrinsic1 : MonoBehaviour
    {
        private HeroGolem_Control heroGolem_Control;

        [SerializeField] private LayerMask layerOpponent = default;
        [SerializeField] private GameObject lightningSource = default;

        private List<GameObject> listLightning = new List<GameObject>();
        private void Awake()
        {
            this.heroGolem_Control = GetComponent<HeroGolem_Control>();
        }

        private bool hasIntrinsic1 { get => this.heroGolem_Control.GetLevelSkill(0) > 13; }
        private void Start()
        {
            if (hasIntrinsic1)
            {
                StartCoroutine(IEAction());
            }
        }

        private bool canAction
        {
            get => this.heroGolem_Control.isLife();
        }
        private float timeActtion { get => 5; }
        private Vector3 posAttack { get => this.transform.position; }
        private float r { get => 2; }

        private IEnumerator IEAction()
        {
            // Wait objects are created once and reused on every pass.
            WaitForSeconds waitTimeAction = new WaitForSeconds(timeActtion);
            WaitForSeconds waitTimeUpdate = new WaitForSeconds(0.5f);

            while (true)
            {
                yield return new WaitUntil(() => canAction);
                var isAttack = false;

                // The Where filter keeps only colliders whose transform lies strictly inside the
                // radius, since OverlapCircleAll also returns colliders that merely touch it.
                var targets = Physics2D.OverlapCircleAll(posAttack, r, (int)layerOpponent).Where(x => Vector3.Distance(x.transform.position, posAttack) < r).ToArray();

                for (int i = 0; i < targets.Length; i++)
                {
                    var character = targets[i].GetComponent<ICharacter>();
                    if (character != null && character.isLife())
                    {
                        isAttack = true;
                        Attack(targets[i].gameObject);
                        // Only one target per strike.
                        break;
                    }
                }

                if (!isAttack)
                    yield return waitTimeUpdate;
                else
                    yield return waitTimeAction;
            }
        }

        /// <summary>
        /// Uses armyData damage, not heroData as the attack components do.
        /// </summary>
        private float damage { get => this.heroGolem_Control.armyData.damage; }
        private void Attack(GameObject opponent)
        {
            var effLighning = StaticFunc.PoolingObj(
                listLightning,
                lightningSource
            );
            effLighning.SetActive(true);

            var opponentBody = opponent.GetComponent<ICharacter_Body>();
            // The z offset applies only in the fallback branch; with a body the effect goes
            // exactly to its center.
            effLighning.transform.position = (opponentBody != null) ? opponentBody.center.position : opponent.transform.position + new Vector3(0, 0, -0.1f);

            var iCharacter_Receive = opponent.GetComponent<ICharacter_Receive>();
            // Damage goes through ICharacter_Receive with no crit roll.
            iCharacter_Receive.Hit(damage, this.gameObject);
        }
    }
}
