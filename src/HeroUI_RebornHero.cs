/*
 * Shows a mask over the hero portrait for the reborn time, its fill shrinking from 1 toward 0,
 * then hides it and asks HeroUI_Control to create the hero again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroUI_RebornHero : MonoBehaviour
{

    [SerializeField]
    Renderer maskReborn;

    HeroUI_Control heroUI_Control;

    void Awake()
    {
        heroUI_Control = GetComponent<HeroUI_Control>();
    }

    public void Reborn(float timeReborn)
    {
        StartCoroutine(RebornControl(timeReborn));
    }

    IEnumerator RebornControl(float timeReborn)
    {
        maskReborn.enabled = true;

        float t = timeReborn;

        while (t > 0)
        {
            // With timeReborn 15, after 5 seconds the fill is 10 / 15, about 0.67.
            maskReborn.material.SetFloat("_Fillpercentage", t / timeReborn);

            t -= Time.deltaTime;

            yield return null;
        }

        maskReborn.enabled = false;

        heroUI_Control.CreateHero();
    }
}
