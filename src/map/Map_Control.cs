/*
 * Thin front over Map_Data for tower lands, roads and the hero spawn point. The two hint methods
 * pass a build or hell-fire highlight flag to every tower land on the map.
 */
using System.Collections.Generic;
using UnityEngine;
using tower;
using map;
using towerLand;

namespace map
{
    public class Map_Control : MonoBehaviour
    {
        private Map_Data map_Data;
        void Awake()
        {
            map_Data = GetComponent<Map_Data>();
        }
        /// <summary>
        /// Each read goes through Map_Data's lazy getter, which fills the list on first use.
        /// </summary>
        public List<ITowerLand> ListTowerLand => map_Data.ListTowerLand;
        public Dictionary<TypeCharacterMove, List<List<Vector3>[]>> ListRoad => map_Data.ListRoad;

        public void HintBuildTower(TypeTower typeTower, bool hint)
        {
            for(int i = 0; i < ListTowerLand.Count; i++)
            {
                ListTowerLand[i].HintBuild(typeTower, hint);
            }
        }
        public void HintHellFire(bool hint)
        {
            for (int i = 0; i < ListTowerLand.Count; i++)
            {
                ListTowerLand[i].HintHellFire(hint);
            }
        }
        public Transform PosInitHero => map_Data.PosInitHero;
    }
}
