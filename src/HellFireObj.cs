/*
 * Dragged hell-fire marker: while dragged it looks up the tower land under it, directly or through
 * a tower, and on drop it either triggers HellFire on that land and reports success through
 * onAction, or plays effect 0 when there is no land or the land refuses. In every case it
 * deactivates itself afterwards.
 */
using System;
using UnityEngine;

public class HellFireObj : MonoBehaviour, IAddition
{
    public float timeHellFire
    {
        get;
        set;
    }

    public Action onAction { get; set; }
    public void Action()
    {
        if (iTowerLand == null || !iTowerLand.CanHellFire())
        {
            // On this failure path onAction is not invoked, so the manager keeps its charge.
            GameObject eff = CallEffect.Call(0);

            eff.SetActive(true);

            eff.transform.position = transform.position;
        }
        else
        {
            if (onAction != null)
                onAction();

            // onAction runs first, so the manager's countdown starts before the land burns.
            iTowerLand.HellFire(timeHellFire);
        }

        gameObject.SetActive(false);
    }

    ITowerLand iTL;

    private ITowerLand iTowerLand
    {
        get => iTL;
        set => iTL = value;
    }

    public void OnDrag()
    {
        // The lookup uses the position converted from the UI camera to main-camera world space;
        // when no land is hit directly, a tower under the pointer supplies its own land.
        iTowerLand = pos.GetObjAtPosition<ITowerLand>();

        if (iTowerLand == null)
        {
            ITower iT = pos.GetObjAtPosition<ITower>();

            if (iT != null)
                iTowerLand = iT.iTowerLand;
        }
    }

    Vector2 pos
    {
        get => CameraManager.GetCamera("main").ScreenToWorldPoint(CameraManager.GetCamera("ui").WorldToScreenPoint(transform.position));
    }

    public void Cancel()
    {
        gameObject.SetActive(false);
    }
}
