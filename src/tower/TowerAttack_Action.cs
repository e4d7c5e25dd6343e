/*
 * Target-and-attack loop for a tower. Action turns attacking on and starts AttackControl. On each
 * pass with no target, the loop scans a circle at the tower land's position and range for
 * opponent-layer colliders and keeps the nearest acceptable one. It then calls AttackOpponent and
 * waits out the cooldown, dropping the target once it stops being acceptable. A target is
 * acceptable only if the tower is active, attacking is on, the target is alive, it is within range
 * plus half its body size, and its move type is in listCanAttack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace tower
{
    public class TowerAttack_Action : Tower_Action
    {
        [SerializeField] private List<TypeCharacterMove> listCanAttack = new List<TypeCharacterMove>() { };
        [SerializeField] private LayerMask layerOpp;
        protected LayerMask layerOpponent
        {
            get
            {
                return layerOpp;
            }
        }
        public List<TypeCharacterMove> ListCanAttack
        {
            get
            {
                return listCanAttack;
            }
        }
        protected Tower_Control tower_Control;
        protected override void Awake()
        {
            base.Awake();
            tower_Control = GetComponent<Tower_Control>();
        }

        protected float ranger
        {
            get
            {
                return tower_Control.iTowerLand.ranger;
            }
        }
        protected Vector3 posCheckAttack
        {
            get
            {
                return tower_Control.iTowerLand.position;
            }
        }
        private bool CanAttack;
        private float t;
        public override void Action()
        {
            base.Action();
            SetCanAttack(true);
            StartCoroutine(AttackControl());
        }
        private bool hasOpponent;
        protected GameObject opponent;

        /// <summary>
        /// The cooldown comes from the tower's data by default; subclasses may override it.
        /// </summary>
        protected virtual float timeAttack
        {
            get
            {
                return tower_Control.towerData.timeAttack;
            }
        }
        /// <summary>
        /// Clearing the target forces a fresh scan, even when attacking is turned back on.
        /// </summary>
        public void SetCanAttack(bool canAttack)
        {
            hasOpponent = false;
            CanAttack = canAttack;
        }

        private bool canAttack
        {
            get
            {
                return tower_Control.active && CanAttack;
            }
        }
        public override bool IsAttacking()
        {
            return hasOpponent;
        }

        /// <summary>
        /// Setting t to -1 ends WaitNextTurn's loop after its current 0.2 s step. WaitNextTurn
        /// resets t to 0 once attacking is allowed, so this only takes effect after the loop has
        /// begun.
        /// </summary>
        public void NextTurnImeditate()
        {
            t = -1;
        }
        /// <summary>
        /// First waits until attacking is allowed, then counts in 0.2 s steps, so the cooldown
        /// rounds up. For a timeAttack of 0.5, t goes 0.2, 0.4, 0.6, which is three waits, or 0.6
        /// s. WaitForSeconds runs on scaled time.
        /// </summary>
        private IEnumerator WaitNextTurn()
        {
            yield return new WaitUntil(() => canAttack);
            t = 0;
            while (t > -1 && t < timeAttack)
            {
                t += time;
                yield return new WaitForSeconds(time);
            }
        }
        const float time = 0.2f;
        private IEnumerator AttackControl()
        {
            // The first scan happens at the end of the frame in which Action ran.
            yield return new WaitForEndOfFrame();
            while (true)
            {
                // check has opponent
                if (!hasOpponent && canAttack)
                {
                    Collider2D[] colliders = Physics2D.OverlapCircleAll(posCheckAttack, ranger, layerOpponent);
                    // Starting at 100 means colliders 100 or more units from the centre are never
                    // picked.
                    float minDis = 100;
                    for (int i = 0; i < colliders.Length; i++)
                    {
                        float dis = Vector3.Distance(colliders[i].transform.position, posCheckAttack);
                        // OverlapCircleAll also catches colliders that only touch the circle.
                        // AcceptOpponent re-checks distance to the transform, the body size, life
                        // and move type.
                        if (dis < minDis && AcceptOpponent(colliders[i].gameObject))
                        {
                            minDis = dis;
                            hasOpponent = true;
                            opponent = colliders[i].gameObject;
                        }
                    }
                }
                // attack opponent
                if (hasOpponent)
                {
                    // The target is checked again on every pass. If it died, left range or
                    // attacking stopped, it is cleared and the next pass scans again without
                    // waiting.
                    if (AcceptOpponent(opponent))
                    {
                        AttackOpponent(opponent);
                        yield return StartCoroutine(WaitNextTurn());
                    }
                    else
                    {
                        hasOpponent = false;
                    }
                }
                else
                {
                    // With no target, the loop polls at the shorter of 0.5 s and timeAttack. For
                    // example, a timeAttack of 2 polls every 0.5 s.
                    WaitForSeconds timeControl = new WaitForSeconds(Mathf.Min(0.5f, timeAttack));
                    yield return timeControl;
                }
            }
        }
        protected bool AcceptOpponent(GameObject opponent)
        {
            // The opponent must carry ICharacter_Healthy and ICharacter_Body, and
            // isInListCanAttack also needs ICharacter_Data. The results are used without a null
            // check.
            ICharacter_Healthy healthy = opponent.GetComponent<ICharacter_Healthy>();
            ICharacter_Body body = opponent.GetComponent<ICharacter_Body>();
            // The reach grows by half the body size. With a range of 3 and a sizeBody of 1,
            // targets up to 3.5 units away are accepted.
            return canAttack && healthy.isLife() && Vector3.Distance(posCheckAttack, opponent.transform.position) <= ranger +  body.sizeBody / 2f && isInListCanAttack(opponent);
        }

        private TypeCharacterMove GetTypeMove(GameObject opponent)
        {
            return opponent.GetComponent<ICharacter_Data>().characterData.typeMove;
        }
        public bool isInListCanAttack(GameObject opponent)
        {
            return listCanAttack.Contains(GetTypeMove(opponent));
        }
        /// <summary>
        /// The base does nothing. The loop still waits a full cooldown after calling it.
        /// </summary>
        protected virtual void AttackOpponent(GameObject opponent)
        {

        }
    }
}
