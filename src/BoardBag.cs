using UnityEngine;

/// <summary>
/// The bag board. Tabs are numbered from 1 as in BoardRune: tab n shows allTabs[n-1] (the first is
/// BoardBag_Rune) and masks every other tab.
/// </summary>
public class BoardBag : MonoBehaviour
{
    [SerializeField]
    private GameObject[] allTabs;
    [SerializeField]
    private GameObject[] masks;

    public int tab
    {
        set
        {
            for (int i = 0; i < allTabs.Length; i++)
            {
                allTabs[i].SetActive(i == value - 1);
                if (i == value - 1)
                {
                    allTabs[i].GetComponent<ITab>().OnOpenTab();
                }
            }
            for (int i = 0; i < masks.Length; i++)
            {
                masks[i].SetActive(i != value - 1);
            }
        }
    }

    public void OnOpenBoard()
    {
        tab = 1;
    }
}
