/*
 * Drives a hero skill button that holds up to countMaxSkill charges. ReloadSkill either starts the
 * refill loop or spends one charge. The loop waits until charges fall below the maximum. It then
 * plays the skill bar down, plays the reload bar up, and adds a charge. Every change to CountSkill
 * updates the icon, the bars, the loaded marker and the count text. ResetSkill stops the loop and
 * clears the charges.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class HeroUI_ReloadSkill : MonoBehaviour
{
    /// <summary>
    /// Maximum number of charges held at once. The refill loop stops adding charges when CountSkill
    /// reaches this value.
    /// </summary>
    private int countMaxSkill = 2;
    [SerializeField]
    private Renderer iconRenderer, renderCountTimeSkill, renderCountTimeReload;
    [SerializeField]
    private TextMeshPro countText;
    private int countSkill;
    [SerializeField]
    private GameObject loadedSkill;
    private Coroutine reloadSkillControl;
    private void Start()
    {

    }
    public void ResetSkill()
    {
        if (reloadSkillControl != null)
            StopCoroutine(reloadSkillControl);
        // The handle is cleared so that the next ReloadSkill call starts a fresh loop instead of
        // spending a charge.
        reloadSkillControl = null;
        CountSkill = 0;
    }
    public void ReloadSkill(float timeSkill, float timeReload)
    {
        // The first call after a reset only starts the loop. Every later call spends one charge.
        if (reloadSkillControl == null)
            reloadSkillControl = StartCoroutine(ReloadSkillControl(timeSkill, timeReload));
        else CountSkill--;
    }
    public int CountSkill
    {
        get
        {
            return countSkill;
        }
        set
        {
            countSkill = value;
            isHasSkill = value > 0;
            // The count text appears only when more than one charge can be held and at least one
            // is held. With a maximum of 1, it stays hidden.
            countText.gameObject.SetActive(countMaxSkill > 1 && value > 0);
            countText.text = value.ToString();
        }
    }
    private bool isHasSkill
    {
        set
        {
            // The icon's "_EffectAmount" is set to 0 while a charge is held and to 1 when none is.
            iconRenderer.material.SetFloat("_EffectAmount", value ? 0 : 1);

            // Every change in the charge count resets the reload bar to empty.
            renderCountTimeReload.material.SetFloat("_Fillpercentage", 0f);
            renderCountTimeSkill.material.SetFloat("_Fillpercentage", value ? 1 : 0);

            loadedSkill.SetActive(value);
        }
    }
    public int CountMaxSkill
    {
        set
        {
            countMaxSkill = value;
        }
    }
    /// <summary>
    /// Example with countMaxSkill 2, timeSkill 3 and timeReload 10, starting from 0 charges. After
    /// 3 s of skill bar and 10 s of reload, the count becomes 1. The same cycle then brings it to
    /// 2. The loop then waits until a ReloadSkill call spends a charge.
    /// </summary>
    IEnumerator ReloadSkillControl(float timeSkill, float timeReload)
    {
        while (true)
        {
            yield return new WaitUntil(() => CountSkill < countMaxSkill);
            float t = 0;
            // If timeSkill is 0 or less, the skill bar phase is skipped and reloading begins at
            // once.
            if (timeSkill > 0)
            {
                t = timeSkill;
                renderCountTimeReload.material.SetFloat("_Fillpercentage", 0f);
                renderCountTimeSkill.material.SetFloat("_Fillpercentage", 1f);
                while (t > 0)
                {
                    // Fill falls from 1 toward 0 as t counts down from timeSkill.
                    renderCountTimeSkill.material.SetFloat("_Fillpercentage", t / timeSkill);
                    t -= Time.deltaTime;
                    yield return null;
                }
                renderCountTimeSkill.material.SetFloat("_Fillpercentage", 0f);
            }

            t = 0;
            while (t < timeReload)
            {
                // Fill rises from 0 toward 1. Halfway through a 10 s reload it reads 0.5.
                renderCountTimeReload.material.SetFloat("_Fillpercentage", t / timeReload);
                t += Time.deltaTime;
                yield return null;
            }

            AudioManager.PlaySoundStatic("Hero_SkillLoaded");

            CountSkill++;
        }
    }
}
