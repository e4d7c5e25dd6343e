using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the shared move-target markers: 0 hero, 1 soldier, 2 girl-defense soldier, 3 pet,
/// 4 air balloon, 5 army in map.
/// </summary>
public class StaticObj : MonoBehaviour
{
    public static StaticObj Instance;

    public List<GameObject> listObj = new List<GameObject>();

    private void Awake()
    {
        Instance = this;
    }
}
