/*
 * Contract for moving an enemy along a chosen road and land from a start index, with a callback at
 * the road's end, and for exposing the remaining distance, end point, move listener and road.
 */
using System;
using UnityEngine;

public interface IEnemy_Movement
{
    void Move(TypeCharacterMove typeRoad, int indexRoad, int indexLand, int startIndex, Action onEndRoad);
    float distanceToEnd { get; }
    Vector3 end { get; }
    Action<IEnemy> OnMove { set; }
    GamePlay_SpawnEnemy.RoadEnemy roadEnemy { get; }
}
