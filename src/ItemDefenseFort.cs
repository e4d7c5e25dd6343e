/*
 * One fort defense map marker. It compares its map number with saved defense-fort progress to show
 * passed, current or locked visuals, and reports whether it can be chosen.
 */
using com.ootii.Messages;
using TMPro;
using UnityEngine;

public class ItemDefenseFort : MonoBehaviour
{
    public int map;
    [SerializeField] private GameObject passObj;
    [SerializeField] private GameObject currentObj;
    [SerializeField] private GameObject lockObj;
    [SerializeField] private TextMeshPro mapText;
    [SerializeField] private GameObject selectedObj;

    private int mapTarget
    {
        get
        {
            return StaticData.mapDefenseFort;
        }
    }

    private void Start()
    {
        // The visuals are set only here, so later progress changes show up only after the object
        // starts again.
        Setup();
    }
    private void Setup()
    {
        passObj.SetActive(map < mapTarget);
        currentObj.SetActive(map == mapTarget);
        lockObj.SetActive(map > mapTarget);

        // Locked maps show no number, and unlocked ones are zero-padded, so 3 shows "03".
        mapText.text = IsUnlock ? map >= 10 ? map.ToString() : "0" + map.ToString() : "";
    }
    public bool IsUnlock
    {
        get
        {
            // Both the current map and passed maps count as unlocked.
            return map <= mapTarget;
        }
    }
    public void Selected(bool selected)
    {
        selectedObj.SetActive(selected);
    }

}
