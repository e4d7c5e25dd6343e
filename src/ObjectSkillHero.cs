/*
 * Skill object used through IAddition. Action maps its position from UI-camera world space to
 * main-camera world space, moves there, passes that point to onAction and hides itself. Cancel
 * only hides it.
 */
using System;
using UnityEngine;

public class ObjectSkillHero : MonoBehaviour, IAddition {
    public Action<Vector3> onAction {
        get; set;
    }

    public void Action()
    {
        Camera cam = CameraManager.GetCamera("main");
        Camera ui = CameraManager.GetCamera("ui");
        // The conversion goes through screen space, so the object keeps its on-screen spot; the
        // depth from the UI camera is reused as the distance in front of the main camera.
        Vector3 pos = cam.ScreenToWorldPoint(ui.WorldToScreenPoint(transform.position));
        transform.position = pos;
      
        if (onAction != null)
        {
            onAction(pos);
        }
        gameObject.SetActive(false);
    }

    public void OnDrag()
    {
    }

    public void Cancel() {
        gameObject.SetActive(false);
    }
}
