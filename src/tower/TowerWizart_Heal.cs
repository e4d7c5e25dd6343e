/*
 * Healing aura for a wizard tower, started at level 4. It shows a range circle unless another
 * tower of the same type on the land is already at level 4. Each second while the tower is active,
 * it heals every healable character inside rangerHeal around the land by hpHeal and attaches a
 * heal effect to each one.
 */
using UnityEngine;
using System.Collections;
namespace tower
{
    public class TowerWizart_Heal : MonoBehaviour
    {
        [SerializeField]
        LayerMask layerOpp;
        [SerializeField]
        private GameObject healCircleSource;
        TowerWizart_Control towerWizart_Control;
        GameObject healCircle;
        void Awake()
        {
            towerWizart_Control = GetComponent<TowerWizart_Control>();
        }
        Vector3 posHeal => towerWizart_Control.iTowerLand.position;
        public void HealAction()
        {
            bool canCall = true;
            // Looks for another tower of this type on the same land. If it is already at level 4,
            // no second circle is shown, but healing still starts.
            ITower itTower = towerWizart_Control.iTowerLand.listTower.Find((ITower x) => { return x.TypeTower == towerWizart_Control.TypeTower && x != GetComponent<ITower>(); });
            if (itTower != null && itTower.Level == 4)
            {
                canCall = false;
            }    

            if(canCall)    
            {
                if (!healCircle)
                {
                    // Created once and re-used on later calls.
                    healCircle = Instantiate(healCircleSource);
                }
                healCircle.SetActive(true);
                // Raised by 5 on z relative to the land position.
                healCircle.transform.position = posHeal + new Vector3(0, 0, 5);
            }


            // Runs the setter with the current range so the circle is resized. Example: rangerHeal
            // 1.5 gives a 3×3 sprite.
            ranger = ranger;
            StartCoroutine(HealControl());
        }
        private float timeAttack => 1f;
        private float ranger {
            // The tower data must be a TowerData_Wizart, or this cast throws.
            get => ((TowerData_Wizart)towerWizart_Control.towerData).rangerHeal;
            set
            {
                if(healCircle)
                {
                    healCircle.GetComponentInChildren<SpriteRenderer>().size = Vector2.one * value * 2;
                }    
            }
        }
        public float hpHeal { 
            get => ((TowerData_Wizart)towerWizart_Control.towerData).hpHeal; 
        }
        private bool canHeal => towerWizart_Control.active;
        private LayerMask layerOpponent => layerOpp;
        IEnumerator HealControl()
        {
            WaitForSeconds waitHeal = new WaitForSeconds(timeAttack);
            while (true)
            {
                // Blocks while the tower is inactive, then heals once and waits one second.
                yield return new WaitUntil(() => canHeal);
                Collider2D[] cols = Physics2D.OverlapCircleAll(posHeal, ranger, layerOpp);
                for(int i = 0 ; i < cols.Length ; i++)
                {
                    if (AcceptOpponent(cols[i].gameObject))
                    {
                        HealOpponent(cols[i].gameObject);
                    }
                }
                yield return waitHeal;
            }
        }
        bool AcceptOpponent(GameObject opponent)
        {
            ICharacter_Healthy healthy = opponent.GetComponent<ICharacter_Healthy>();
            // The centre must be within range, because the overlap can include colliders that only
            // touch the circle edge.
            return Vector3.Distance(opponent.transform.position, posHeal) <= ranger && healthy.isCanHeal();
        }
        void HealOpponent(GameObject opponent)
        {
            opponent.GetComponent<ICharacter>().Heal(hpHeal);
            GameObject eff = CallEffect.Call(9);
            eff.SetActive(true);
            // The effect is parented so it moves with the character.
            eff.transform.SetParent(opponent.transform);
            eff.transform.position = opponent.transform.position + new Vector3(0, 0, -0.1f);
            // If the character dies while the effect is still attached, the effect is detached so
            // it is not carried with the dead object.
            opponent.GetComponent<ICharacter>().AddEventOnDie(() => {
                if (eff.transform.parent == opponent.transform)
                {
                    eff.transform.SetParent(null); 
                }    
                });
        }
        public void ResetParam()
        {
            if (healCircle != null)
            {
                healCircle.SetActive(false);
            }
        }
    }
}
