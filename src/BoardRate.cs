/*
 * Records the rating prompt's outcome under MapPopRate: -1 after opening the store, or the current
 * map plus six on cancel.
 */
using UnityEngine;

public class BoardRate : MonoBehaviour
{
    public void GotoStore()
    {
        Application.OpenURL(StaticData.linkGame);
        SavePrefs.SetInt("MapPopRate", -1);
    }
    public void OnCancel()
    {
        // For example, with mapCurrent 3 this stores 9.
        SavePrefs.SetInt("MapPopRate", StaticData.mapCurrent+6);
    }
}
