/*
 * Turns a used item into an air balloon unit. The balloon is taken from StaticFunc.PoolingObj
 * using this item's list and source object. It is placed where the item was and initialised at
 * level 1. It is given onDestroyItem to run when the balloon is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
public class ItemAirBalloon : AdditionItem
{
    [SerializeField]
    private GameObject airBalloonSource;
    public override void Action()
    {
        base.Action();

        gameObject.SetActive(false);

        GameObject airBaloon = StaticFunc.PoolingObj(listAirBalloon, airBalloonSource);
        airBaloon.SetActive(true);
        airBaloon.transform.position = transform.position;
        IArmy iArmy = airBaloon.GetComponent<IArmy>();
        iArmy.Level = 1;
        iArmy.Init();
        // The item's own destroy callback is not run here. It is handed to the balloon, so it
        // fires when the balloon is destroyed.
        iArmy.AddActionOnDestroy(onDestroyItem);
    }
    private List<GameObject> listAirBalloon = new List<GameObject>();
}
