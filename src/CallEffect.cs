/*
 * Pools effect objects for each source prefab. Awake registers this component as the static
 * instance, makes one empty list per prefab and maps each prefab's name to its index. Call hands
 * the matching list and prefab to StaticFunc.PoolingObj and resets the returned object's scale to
 * one.
 */
using System.Collections.Generic;
using UnityEngine;

public class CallEffect : MonoBehaviour
{
    [SerializeField] private GameObject[] allEffectSource;

    [SerializeField] private List<GameObject>[] allListEffect;

    private Dictionary<string, int> dicIndex = new Dictionary<string, int>();

    private static CallEffect Instance;

    private void Awake()
    {
        Instance = this;
        allListEffect = new List<GameObject>[allEffectSource.Length];

        for (int i = 0; i < allEffectSource.Length; i++)
        {
            allListEffect[i] = new List<GameObject>();

            // Two source prefabs with the same name make Dictionary.Add throw here.
            dicIndex.Add(allEffectSource[i].name, i);
        }
    }

    public static GameObject Call(string effectName)
    {
        return Call(Instance.dicIndex[effectName]);
    }

    public static GameObject Call(int effectIndex)
    {
        // Returns null while no CallEffect has run Awake.
        if (Instance != null)
        {
            GameObject effectObj =
                StaticFunc.PoolingObj(Instance.allListEffect[effectIndex], Instance.allEffectSource[effectIndex]);
            effectObj.transform.localScale = Vector3.one;

            return effectObj;
        }

        return null;
    }
}
