/*
 * Stacks a tower on a land plot with a timed build. BuildTower parents and positions the tower on
 * top of the stack, adds its cost and starts the progress bar. The tower reaches level 1, widens
 * the land's range and joins listTower only when the progress callback runs. IsBuilding stays true
 * between the two steps. Because the tower is counted only on completion, every position during
 * the build uses the stack height without it.
 */
using System;
using tower;
using towerLand;
using UnityEngine;
using Random = UnityEngine.Random;

namespace towerLand
{
    public class TowerLand_BuildTower : MonoBehaviour
    {
        [SerializeField] private Transform parent = null;

        private TowerLand towerLand;

        public BuildTowerProgress towerProgress;

        private void Awake()
        {
            towerLand = GetComponent<TowerLand>();
        }

        public void DestroyAllTower()
        {
            // Asks each tower in listTower to destroy itself; the list itself is not cleared here.
            for (var i = 0; i < towerLand.listTower.Count; i++) towerLand.listTower[i].DestroyTower();
        }

        private int countTower => towerLand.listTower.Count;

        public void BuildTower(GameObject tower, float timeBuilding)
        {
            IsBuilding = true;
            // With 2 built towers the bar sits at 3 * towerHeight + 0.3, one slot above where the
            // new tower goes.
            towerProgress.transform.localPosition = new Vector3(0, (countTower + 1) * StaticSetup.towerHeight + 0.3f,
                -0.5f);
            var iTower = tower.GetComponent<ITower>();
            tower.transform.SetParent(parent);
            // Each tower sits one towerHeight above the last, and z drops by 0.001 for each tower
            // already in the stack.
            tower.transform.localPosition = new Vector3(0, countTower * StaticSetup.towerHeight,
                countTower * -0.001f);
            towerLand.EnableShadow(true);
            towerLand.cost += iTower.towerData.cost;
            iTower.Level = 0;

            GameObject effBuild = null;
            if (timeBuilding > 0)
            {
                AudioManager.PlaySoundStatic("Tower_LoadBuildTower");
                effBuild = CallEffect.Call(48);
                effBuild.SetActive(true);
                effBuild.transform.SetParent(transform);
                effBuild.transform.localPosition = new Vector3(0, (countTower * StaticSetup.towerHeight) + 0.3f,
                    (countTower * -0.001f) - 0.001f);
            }

            towerProgress.Load(timeBuilding, () =>
            {
                if (effBuild) effBuild.SetActive(false);
                iTower.Level = 1;
                iTower.iTowerLand = GetComponent<ITowerLand>();
                // The land keeps the larger of its own range and the tower's range, and
                // ScaleRanger animates from the smaller to the larger. For example, land 2 with
                // tower 3 gives ScaleRanger(2, 3) and ranger 3. Land 3 with tower 2 also gives
                // ScaleRanger(2, 3), and ranger stays 3.
                var ranger = iTower.towerData.ranger > towerLand.ranger ? iTower.towerData.ranger : towerLand.ranger;
                towerLand.ScaleRanger(iTower.towerData.ranger > towerLand.ranger ? towerLand.ranger : iTower.towerData.ranger,
                    ranger);
                towerLand.ranger = ranger;
                iTower.Action();
                towerLand.listTower.Add(iTower);
                var g = CallEffect.Call(2);
                g.SetActive(true);
                g.transform.position = iTower.position + new Vector3(0, 0, -0.1f);
                AudioManager.PlaySoundStatic("Tower_Build");
                AudioManager.PlaySoundStatic(Resources.Load<TowerDatabase>(iTower.TypeTower.ToString()).voice);
                IsBuilding = false;
            });
        }

        public bool IsBuilding { get; private set; }
    }
}
