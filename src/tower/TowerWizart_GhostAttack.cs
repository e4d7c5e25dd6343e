/*
 * Ghost attacks for a wizard tower, started by TowerWizart_Control at level 5. A coroutine checks
 * the circle around the tower land for opponents. The first valid one gets a pooled ghost, and the
 * coroutine then waits timeGhostAttack; when there is no target it checks again after 0.5 seconds.
 * ResetParam stops the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace tower
{
    public class TowerWizart_GhostAttack : MonoBehaviour
    {
        [SerializeField]
        LayerMask layerOpp;
        [SerializeField]
        private GameObject ghostSource;
        [SerializeField]
        private Transform posAttack;
        TowerWizart_Control towerWizart_Control;
        private Coroutine ghostAttackControl;
        private void Awake()
        {
            towerWizart_Control = GetComponent<TowerWizart_Control>();
        }
        public void GhostAction()
        {
            ghostAttackControl = StartCoroutine(GhostAttackControl());
        }
        
        Vector3 posGhostAttack => towerWizart_Control.iTowerLand.position;
        /// <summary>
        /// The tower data must be a TowerData_Wizart, or this cast throws.
        /// </summary>
        float timeAttack => ((TowerData_Wizart)towerWizart_Control.towerData).timeGhostAttack;
        float timeGhost => ((TowerData_Wizart)towerWizart_Control.towerData).timeGhost;
        float ranger => towerWizart_Control.towerData.ranger;
        bool canAttack => towerWizart_Control.active;
        LayerMask layerOpponent => layerOpp;
        List<GameObject> listGhost = new List<GameObject>();
        
        IEnumerator GhostAttackControl()
        {
            // Waits one frame before reading tower data.
            yield return new WaitForEndOfFrame();
            // Built once, so a later change to timeGhostAttack takes effect only when the
            // coroutine restarts.
            WaitForSeconds waitGhostAttack = new WaitForSeconds(timeAttack);
            WaitForSeconds waitDelayUpdate = new WaitForSeconds(0.5f);
            while (true)
            {
                bool hasAttack = false;
                // No search runs while the tower is inactive; the loop just polls every 0.5
                // seconds.
                if (canAttack)
                {
                    Collider2D[] cols = Physics2D.OverlapCircleAll(posGhostAttack, ranger, layerOpp);
                    for (int i = 0; i < cols.Length; i++)
                    {
                        if (AcceptOpponent(cols[i].gameObject))
                        {
                            hasAttack = true;
                            GhostAttackOpponent(cols[i].gameObject);
                            // Only one opponent is attacked per cycle.
                            break;
                        }
                    }
                }
                if (hasAttack)
                {
                    hasAttack = false;
                    yield return waitGhostAttack;
                }
                else
                {
                    yield return waitDelayUpdate;
                }
            }
        }
        bool AcceptOpponent(GameObject opponent)
        {
            ICharacter iChar = opponent.GetComponent<ICharacter>();
            // Requires the opponent to be attackable, alive and Affected, and its centre to be
            // within range of the tower land.
            return towerWizart_Control.isInListCanAttack(opponent) && iChar.isLife() && iChar.Affected && Vector3.Distance(opponent.transform.position, posGhostAttack) <= ranger;
        }
        void GhostAttackOpponent(GameObject opponent)
        {
            GameObject ghost = StaticFunc.PoolingObj(listGhost, ghostSource);
            ghost.SetActive(true);
            ghost.transform.position = posAttack.position;
            // The ghost is given the opponent and timeGhost. How it moves and hits is handled by
            // Ghost.
            ghost.GetComponent<Ghost>().AttackOpponent(opponent, timeGhost);
        }
        public void ResetParam()
        {
            if(ghostAttackControl!=null)
            {
                StopCoroutine(ghostAttackControl);
            }
        }
    }
}
