/*
 * One slot that shows a rune's icon and level marks. AddRune fills it and passes its runeIndex to
 * the data's AddRune, RemoveRune undoes both, and CallEff plays a pooled effect over the slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class RuneBox : MonoBehaviour
{
    [Header("Obj")]

    [SerializeField]
    private SpriteRenderer icon;
    [SerializeField]
    private GameObject[] levelObjs;
    private rune.RuneData runeDataSave;

    public rune.RuneType runeType;
    public int runeIndex;

    public rune.RuneData runeData
    {
        set
        {
            // A null value hides the icon and all level marks.
            icon.enabled = value!=null;

            int levelRun = 0;
            if (value)
            {
                icon.sprite = value.icon;
                levelRun = value.levelRun;
            }

            for (int i = 0; i < levelObjs.Length; i++)
            {
                // Shows the first levelRun marks; e.g. level 2 lights marks 0 and 1.
                levelObjs[i].SetActive(i < levelRun);
            }
            runeDataSave = value;
        }
        get
        {
            return runeDataSave;
        }
    }

    public bool Open
    {
        get
        {
            return true;
        }
    }

    private void Awake()
    {
        Selected(false);
    }

    public void Selected(bool selected)
    {
        selectedObj.SetActive(selected);
    }

    [SerializeField]
    private GameObject selectedObj;
    [SerializeField]
    private GameObject effSource;
    private List<GameObject> listEff = new List<GameObject>();

    public void CallEff()
    {
        // Placed at the slot's position offset -0.1 on z, and matched to the slot's world scale.
        GameObject eff = StaticFunc.PoolingObj(listEff, effSource);
        eff.SetActive(true);
        eff.transform.position = transform.position + new Vector3(0, 0, -0.1f);
        eff.transform.localScale = transform.lossyScale;
    }

    public void AddRune(rune.RuneData runeData)
    {
        this.runeData = runeData;
        runeData.AddRune(runeIndex);
        CallEff();
    }

    public void RemoveRune()
    {
        // Needs a rune in the slot. The data's RemoveRune gets the slot index before the slot is
        // emptied.
        runeData.RemoveRune(runeIndex);
        runeData = null;
    }
}
