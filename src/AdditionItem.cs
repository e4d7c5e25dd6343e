/*
 * Draggable consumable that shows a range circle while held and, on drop, notifies its owner
 * through onAction and moves itself from the UI camera's view into main-camera world space.
 */
using System;
using UnityEngine;

public class AdditionItem : MonoBehaviour, IAddition
{
    [SerializeField]
    SpriteRenderer rangerObj;

    [SerializeField]
    protected float ranger;

    void Start()
    {
        // The sprite size is a diameter: a ranger of 1.5 gives a 3 by 3 circle.
        rangerObj.size = Vector2.one * ranger * 2;
    }

    public void ShowRanger(bool show)
    {
        rangerObj.enabled = show;
    }

    public Action onAction { get; set; }

    public Action onDestroyItem { get; set; }

    public virtual void Action()
    {
        if (onAction != null)
            onAction();

        Vector3 pos = CameraManager.GetCamera("main").ScreenToWorldPoint(CameraManager.GetCamera("ui").WorldToScreenPoint(transform.position));

        // Depth follows height, so dropped items are layered by vertical position.
        pos.z = pos.y;

        transform.position = pos;

        ShowRanger(false);
    }

    public void OnDrag()
    {

    }

    public void Cancel()
    {
        gameObject.SetActive(false);
    }
}
