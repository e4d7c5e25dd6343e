/*
 * Manages a rechargeable stock of spawnable items for one addition slot. A coroutine refills the
 * stock one unit at a time while it is below its cap, and each item handed out lowers the stock
 * when its action fires. The `count` setter keeps the label and the icon shader in step, so every
 * change of stock goes through it. `Start` clears the selection highlight and then begins the
 * refill loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class AdditionItemGirlDefenseManager : MonoBehaviour,IAdditionManager
{
    [SerializeField] private GameObject selectedObj;
    [SerializeField] private GameObject itemSource;
    private int c = 0;
    [SerializeField] private TextMeshPro countText;
    [SerializeField] private Renderer load;
    [SerializeField] private Renderer icon;
    [SerializeField] private GameObject loaded;
    private List<GameObject> listItem = new List<GameObject>();

    void Start()
    {
        ResetParam();
        StartCoroutine(CountItem());
    }

    public GameObject CreateItem()
    {
        GameObject item = StaticFunc.PoolingObj(listItem, itemSource);
        item.SetActive(true);
        // The callback is replaced rather than added on each call, so a reused item lowers the
        // stock only once per action.
        item.GetComponent<AdditionSoldierGirlDefense>().onAction = () =>
        {
            count--;
        };
        return item;
    }

    public void Select()
    {
        selectedObj.SetActive(true);
    }

    public void ResetParam()
    {
        selectedObj.SetActive(false);
    }

    public bool CanGet()
    {
        return count > 0;
    }

    public float zItemMove
    {
        get
        {
            return -1;
        }
    }

    public Camera cameraMoveObj
    {
        get
        {
            return CameraManager.GetCamera("ui");
        }
    }

    public int countTimes
    {
        get
        {
            return 1;
        }
    }

    private float timeReload
    {
        get
        {
            return 50;
        }
    }

    private int count
    {
        get { return c; }
        set
        {
            c = value;
            countText.text = value.ToString();
            // At stock 0 the icon gets `_EffectAmount` 1 and `_Light` 0.9, which dims it; any
            // positive stock sets them back to 0 and 1.
            icon.material.SetFloat("_EffectAmount", value > 0 ? 0 : 1);
            icon.material.SetFloat("_Light", value > 0 ? 1 : 0.9f);
        }
    }

    private int countMax
    {
        get
        {
            return 2;
        }
    }

    private IEnumerator CountItem()
    {
        load.material.SetFloat("_Fillpercentage", 0);
        // Starts with one unit, so one item is available at once and the second arrives after a
        // reload.
        count = 1;
        float t = 0;
        while(true)
        {
            // Waits while the stock is at the cap of 2; `t` keeps its partial progress through
            // this wait.
            yield return new WaitUntil(() => count < countMax);
            // The reload adds frame time until `t` reaches 50 seconds, while the fill shader goes
            // from 0 to just under 1. Only then is one unit added and the fill reset.
            if(t < timeReload)
            {
                load.material.SetFloat("_Fillpercentage", t / timeReload);
                t += Time.deltaTime;
            }
            else
            {
                load.material.SetFloat("_Fillpercentage", 0);
                t = 0;
                loaded.SetActive(true);
                count++;
            }
        }
    }
}
