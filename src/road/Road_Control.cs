/*
 * Exposes the lane point lists and movement type of the sibling Road_Data component, which it
 * fetches in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

namespace road
{
    public class Road_Control : MonoBehaviour
    {
        Road_Data road_Data;

        void Awake()
        {
            road_Data = GetComponent<Road_Data>();
        }
        public List<Vector3>[] ListPoint { get => road_Data.ListPoint; }
        public TypeCharacterMove typeMove { get => road_Data.typeMove; }
    }
}
