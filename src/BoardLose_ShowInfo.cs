using System;
using TMPro;
using UnityEngine;

public class BoardLose_ShowInfo : MonoBehaviour
{
    [SerializeField] private TextMeshPro describe;
    // Start is called before the first frame update
    void Start()
    {
        // The integer Random.Range excludes its upper bound, so tip keys run from 1 to 15.
        describe.text = language.LanguageManager.GetText("describeOnLoseMap" + UnityEngine.Random.Range(1,16).ToString());
    }
}
