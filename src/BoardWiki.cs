/*
 * Switches the wiki between pages, either at once through pageImediate or with a fade through
 * page, which runs SmoothChange as a coroutine. Page values are 1-based: page 1 hides the tag and
 * leaves the highlight where it is, while a value n above 1 uses buttonPages[n-2] and
 * iconSprs[n-2], so those arrays line up with pages from the second one on. Each page after the
 * first that becomes active gets Action() through its IPageWiki component, so it refreshes its
 * content on every switch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class BoardWiki : MonoBehaviour
{
    public int page
    {
        set
        {
            // Stopping the running fade first keeps two coroutines from writing the mask colours
            // and page states at once; smoothChange always holds the latest one.
            if(smoothChange != null)
            {
                StopCoroutine(smoothChange);
            }
            smoothChange = StartCoroutine(SmoothChange(value));
        }
        
    }
    public int pageImediate
    {
        set
        {
            // move selected to button page
            if(value > 1)
            {
                // For value 3 this uses buttonPages[1]; the small negative z puts the highlight
                // just in front of the button, and parenting then resetting scale makes it follow
                // and match that button.
                selected.transform.position = buttonPages[value - 2].transform.position + new Vector3(0, 0, -0.001f);
                selected.transform.SetParent(buttonPages[value - 2].transform);
                selected.transform.localScale = Vector3.one;
            }
            tagPage.SetActive(value != 1);
            for (int i = 0; i < pages.Length; i++)
            {
                pages[i].SetActive(i == value - 1);
                // Index 0 is skipped, so the first page never gets Action().
                if(i != 0 && pages[i].activeSelf)
                {
                    pages[i].GetComponent<IPageWiki>().Action();
                }
            }
            if(value > 1)
            {
                icon.sprite = iconSprs[value - 2];
            }
        }
    }
    [SerializeField]
    private GameObject[] pages;
    [SerializeField]
    private GameObject tagPage;
    [Space(20)]
    [SerializeField]
    private SpriteRenderer icon;
    [SerializeField]
    private Sprite[] iconSprs;
    [SerializeField]
    [Space(20)]
    private GameObject selected;
    [SerializeField]
    private GameObject[] buttonPages;
    [SerializeField]
    GameObject mask;
    [SerializeField]
    SpriteRenderer[] masks;
    private Coroutine smoothChange;

    // change page with aimation
    IEnumerator SmoothChange(int value)
    {
        float time = 0;
        // The mask stays active for the whole switch, page 1 included, and is turned off only at
        // the end.
        mask.SetActive(true);
        // move selected to button page
        if (value > 1)
        {
            selected.transform.position = buttonPages[value - 2].transform.position + new Vector3(0,0, -0.001f);
            selected.transform.SetParent(buttonPages[value - 2].transform);
            selected.transform.localScale = Vector3.one;
        }
        if (value > 1)
        {
            while(time < 1)
            {
                // Alpha rises by five per second of unscaled time, so the fade in takes about 0.2
                // s even when Time.timeScale is zero; pages are swapped only once the masks are
                // opaque.
                time += Time.unscaledDeltaTime * 5;
                for (int i = 0; i < masks.Length; i++)
                {
                    masks[i].color = new Color(1, 1, 1, time);
                }
                yield return null;
            }
        } 
        tagPage.SetActive(value != 1);
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i].SetActive(i == value - 1);
            if (i != 0 && pages[i].activeSelf)
            {
                pages[i].GetComponent<IPageWiki>().Action();
            }
        }
        if (value > 1)
        {
            icon.sprite = iconSprs[value - 2];
        }
        if (value > 1)
        {
            // time carries over from the fade in, at 1 or slightly above, and counts back down to
            // clear the masks.
            while (time > 0)
            {
                time -= Time.unscaledDeltaTime * 5;
                for (int i = 0; i < masks.Length; i++)
                {
                    masks[i].color = new Color(1, 1, 1, time);
                }
                yield return null;
            }
        }
        mask.SetActive(false);
    }
}
