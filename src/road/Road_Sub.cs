/*
 * Exposes the lane points and movement type of the sibling Road_Control, so this road can be used
 * through the IRoad and IRoad_Data interfaces.
 */
using System.Collections.Generic;
using UnityEngine;

namespace road
{
    public class Road_Sub : MonoBehaviour, IRoad, IRoad_Data
    {
        Road_Control road_Control;

        void Awake()
        {
            road_Control = GetComponent<Road_Control>();
        }
        public List<Vector3>[] ListPoint { get => road_Control.ListPoint; }
        public TypeCharacterMove typeMove { get => road_Control.typeMove; }
    }
}
