/*
 * Shows the sale pack button at start only while StaticData allows the pack to be bought.
 */
using UnityEngine;

public class ButtonSalePack : MonoBehaviour
{
    void Start()
    {
        gameObject.SetActive(StaticData.canBuySalePack);
    }
}
