/*
 * Runs a 10-second respawn countdown, setting the mask's _Fillpercentage to the remaining fraction
 * each frame, then asks petUI_Control to spawn the pet again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PetUI_Reborn : MonoBehaviour
{
    [SerializeField]
    private Renderer maskReborn;
    private PetUI_Control petUI_Control;
    private void Awake()
    {
        petUI_Control = GetComponent<PetUI_Control>();
    }

    float timeReborn
    {
        get
        {
            return 10;
        }
    }
    public void Reborn()
    {
        StartCoroutine(IEReborn());
    }
    IEnumerator IEReborn()
    {
        float t = timeReborn;
        while(t>0)
        {
            t -= Time.deltaTime;
            // E.g. after 2.5 seconds the fill is 0.75; the last frame can dip slightly below 0.
            maskReborn.material.SetFloat("_Fillpercentage", t / timeReborn);
            yield return null;
        }
        petUI_Control.InstantiatePet();
    }
}
