/*
 * Runs the wizard tower's speed-support energy cycle. The flag is true while it waits for a
 * trigger. Then an effect is shown for 8 seconds, after which the flag is false for a 35 second
 * recharge, and the cycle repeats. The first cycle triggers as soon as the land holds any
 * non-wizard tower. Later cycles also wait until that tower is attacking.
 */
using System.Collections;
using UnityEngine;
namespace tower
{
    public class TowerWizart_SupportSpeed : MonoBehaviour
    {
        TowerWizart_Control towerWizart_Control;
        private bool hasEnergy;
        private GameObject eff;
        private void Awake()
        {
            towerWizart_Control = GetComponent<TowerWizart_Control>();
        }
        public void StartAction()
        {
            StartCoroutine(CountEnergy());
        }
        private float timeLoad => 35;
        private float timeUse => 8;
        public bool HasEnergy => hasEnergy;
        IEnumerator CountEnergy()
        {
            bool start = false;
            while (true)
            {
                // Energy counts as available during the whole wait, before the effect appears.
                hasEnergy = true;
                // Waits until the land holds at least one tower that is not a wizard tower.
                yield return new WaitUntil(() => towerWizart_Control.iTowerLand.listTower.FindIndex((ITower x) => { return x.TypeTower != TypeTower.towerWizart; })!=-1);

                if(start)
                {
                    // Only the first non-wizard tower in the land's list is watched.
                    ITower iTower = towerWizart_Control.iTowerLand.listTower.Find((ITower x) => { return x.TypeTower != TypeTower.towerWizart; });
                    yield return new WaitUntil(() => iTower.IsAttacking());
                }    

                start = true;
                eff = CallEffect.Call(31);
                eff.SetActive(true);
                // Positioned at the first tower in the land's list, raised by 2 on z, and parented
                // to the land object.
                eff.transform.position = towerWizart_Control.iTowerLand.listTower[0].position + new Vector3(0, 0, 2);
                eff.transform.SetParent(towerWizart_Control.iTowerLand.towerLand.transform);
                yield return new WaitForSeconds(timeUse);
                eff.SetActive(false);
                hasEnergy = false;
                yield return new WaitForSeconds(timeLoad);
            }
        }
        public void ResetParam()
        {
            // Only acts while energy is up. Then it clears the flag and hides the effect.
            if (hasEnergy)
            {
                hasEnergy = false;
                if (eff)
                {
                    eff.SetActive(false);
                }    
            }    
        }
    }
}
