using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on each scene camera and names it ("main" the world camera, "ui" the in-level interface,
/// "board" the menu boards); GetCamera finds a live camera by that name.
/// </summary>
public class CameraManager : MonoBehaviour
{
    private static List<CameraManager> listCameraManager = new List<CameraManager>();

    public string nameCamera;

    private void Awake()
    {
        listCameraManager.Add(this);
    }

    private void OnDestroy()
    {
        listCameraManager.Remove(this);
    }

    public static Camera GetCamera(string name)
    {
        return listCameraManager.Find(x => x.nameCamera == name).GetComponent<Camera>();
    }
}
