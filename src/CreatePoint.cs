using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds at start the path points between the map markers of a world: list i holds the points on
/// the straight line from marker i to marker i + 1, spaced about distance apart, ends left out.
/// </summary>
public class CreatePoint : MonoBehaviour
{
    [SerializeField] private Transform[] allTargetMaps;
    [SerializeField] private float distance = 0.5f;

    public List<GameObject>[] AllListPointObj;

    private void Start()
    {
        AllListPointObj = new List<GameObject>[allTargetMaps.Length - 1];

        for (int i = 0; i < AllListPointObj.Length; i++)
        {
            AllListPointObj[i] = new List<GameObject>();

            Vector3 from = allTargetMaps[i].position;
            Vector3 to = allTargetMaps[i + 1].position;
            int count = Mathf.FloorToInt(Vector3.Distance(from, to) / distance);
            // Points 1..count-1 of count equal steps, so none sits on a marker.
            for (int j = 1; j < count; j++)
            {
                GameObject pointObj = new GameObject("Point" + (i + 1) + "_" + j);
                pointObj.transform.SetParent(transform);
                pointObj.transform.position = Vector3.Lerp(from, to, (float)j / count);
                AllListPointObj[i].Add(pointObj);
            }
        }
    }
}
