/*
 * Gives static access to the current map through Instance, and forwards road, tower-land and hint
 * queries to the Map_Control on the same object.
 */
using System.Collections.Generic;
using map;
using UnityEngine;

namespace map
{
    public class Map_Sub : MonoBehaviour
    {
        public static Map_Sub Instance;
        private Map_Control map_Control;

        private void Awake()
        {
            // Set on each Awake, so the most recently awakened map is the one Instance refers to.
            Instance = this;
            map_Control = GetComponent<Map_Control>();
        }

        public List<ITowerLand> ListTowerLand => map_Control.ListTowerLand;

        /// <summary>
        /// Roads are indexed by move type, then road, then lane. An unknown move type makes the
        /// dictionary lookup throw, and road or lane indexes outside the stored counts also throw.
        /// </summary>
        public List<Vector3> GetPointsInRoad(TypeCharacterMove typeMove, int indexRoad, int indexLane)
        {
            return ListRoad[typeMove][indexRoad][indexLane];
        }

        /// <summary>
        /// Returns how many roads exist for a move type; the boss spawns one enemy per road.
        /// </summary>
        public int maxRoad(TypeCharacterMove typeMove)
        {
            return ListRoad[typeMove].Count;
        }

        public Dictionary<TypeCharacterMove, List<List<Vector3>[]>> ListRoad => map_Control.ListRoad;

        public void HintBuildTower(tower.TypeTower typeTower, bool hint)
        {
            map_Control.HintBuildTower(typeTower, hint);
        }

        public void HintHellFire(bool hint)
        {
            map_Control.HintHellFire(hint);
        }

        public Transform PosIntHero => map_Control.PosInitHero;
    }
}
