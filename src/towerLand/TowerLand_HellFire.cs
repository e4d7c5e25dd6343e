/*
 * Runs a timed hell-fire state on a land plot. HellFire passes the duration and each tower's list
 * index to the towers, shows one effect, and schedules ResetParam to hide it when the time runs
 * out.
 */
using System;
using tower;
using towerLand;
using towerMain;
using UnityEngine;
using Random = UnityEngine.Random;

namespace towerLand
{
    public class TowerLand_HellFire : MonoBehaviour
    {
        #region variable

        private GameObject eff;

        private TowerLand towerLand;

        public bool isHellFire { get; set; }

        #endregion

        private void Awake()
        {
            towerLand = GetComponent<TowerLand>();
        }

        public void HellFire(float timeHellFire)
        {
            if (!isHellFire)
            {
                eff = CallEffect.Call(11);
                eff.SetActive(true);
                eff.transform.SetParent(transform);
                eff.transform.position = transform.position + new Vector3(0, 0, -0.1f);
                isHellFire = true;
            }

            for (var i = 0; i < towerLand.listTower.Count; i++) towerLand.listTower[i].HellFire(timeHellFire, i);

            // Cancelling first restarts the timer, so a second call extends the state to a full
            // timeHellFire from now. The effect is spawned only on the first call. The invoke
            // relies on the method name string "ResetParam".
            CancelInvoke("ResetParam");
            Invoke("ResetParam", timeHellFire);

            AudioManager.PlaySoundStatic("Tower_HellFire");
        }

        public void ResetParam()
        {
            if (isHellFire) eff.SetActive(false);
            isHellFire = false;
        }
    }
}
