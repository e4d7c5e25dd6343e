/*
 * On start, shows the rating board when the saved threshold (default 6, with -1 turning it off) is
 * passed and the previous map earned three stars.
 */
using UnityEngine;

public class RateAutoPopup : MonoBehaviour
{
    [SerializeField] GameObject boardRate;
    void Start()
    {
        int mapPopup = SavePrefs.GetInt("MapPopRate", 6);

        if (mapPopup != -1 && StaticData.mapCurrent > mapPopup && StaticData.GetStarOfMap(StaticData.mapCurrent - 1, 1) == 3)
            {
            boardRate.SetActive(true);
        }
    }
}
