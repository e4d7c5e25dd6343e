/*
 * Gathers the map's roads and tower lands the first time each is read, then returns the cached
 * collections. Roads come from the children of allRoad, grouped by movement type, with each child
 * adding one array of point lists. Tower lands come from every TowerLand object in the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using map;
using towerLand;

namespace map
{
    public class Map_Data : MonoBehaviour
    {
        [SerializeField] private GameObject allRoad;
        [SerializeField] private Transform posInitHero;
        public Dictionary<TypeCharacterMove, List<List<Vector3>[]>> ListRoad
        {
            get
            {
                // An empty cache triggers the scan, so a map with no road children scans again on
                // every read.
                if (allListRoad.Count == 0)
                    GetAllRoad();
                return allListRoad;
            }
        }
        public List<ITowerLand> ListTowerLand
        {
            get
            {
                // If the scene holds no TowerLand, the search runs again on every read.
                if (listTowerLand.Count == 0)
                    GetListTowerLand();
                return listTowerLand;
            }
        }
        Dictionary<TypeCharacterMove, List<List<Vector3>[]>> allListRoad = new Dictionary<TypeCharacterMove, List<List<Vector3>[]>>();
        List<ITowerLand> listTowerLand = new List<ITowerLand>();
        private void GetListTowerLand()
        {
            TowerLand[] towerLands = FindObjectsOfType<TowerLand>();
            for (int i = 0; i < towerLands.Length; i++)
            {
                listTowerLand.Add(towerLands[i].GetComponent<ITowerLand>());
            }
        }

        private void GetAllRoad()
        {
            for ( int i = 0; i < allRoad.transform.childCount; i++)
            {
                // Every child of allRoad must carry an IRoad. Without one, iRoad is null and the
                // key lookup below throws.
                IRoad iRoad = allRoad.transform.GetChild(i).GetComponent<IRoad>();
                if (!allListRoad.ContainsKey(iRoad.typeMove))
                    allListRoad.Add(iRoad.typeMove, new List<List<Vector3>[]>());
                allListRoad[iRoad.typeMove].Add(iRoad.ListPoint);
            }
        }
        public Transform PosInitHero => posInitHero;
    }
}
