/*
 * Switches between rune tabs. The tab value is one-based: it shows only the matching tab object
 * and hides its mask, and the last value is kept so ReOpen can restore it.
 */
using UnityEngine;

public class BoardRune : MonoBehaviour
{
    [SerializeField]
    private GameObject[] allTabRunes;
    [SerializeField]
    private GameObject[] masks;
    private int t;

    public int tab
    {
        set
        {
            for (int i = 0; i < allTabRunes.Length; i++)
            {
                // A value of 0 hides every tab and shows every mask. Only the opened tab gets
                // OnOpenTab.
                allTabRunes[i].SetActive(i == value - 1);
                if(i == value - 1)
                {
                    allTabRunes[i].GetComponent<ITab>().OnOpenTab();
                }
            }
            for (int i = 0; i < masks.Length; i++)
            {
                masks[i].SetActive(i != value - 1);
            }
            t = value;
        }
    }

    public void OnOpenBoard()
    {
        tab = 1;
    }

    public void ReOpen()
    {
        tab = t;
    }

    public void RunCache()
    {
        for (int i = 0; i < allTabRunes.Length; i++)
        {
            allTabRunes[i].GetComponent<ITab>().RunCache();
        }
    }
}
