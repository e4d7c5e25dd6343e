/*
 * Resizes an orthographic camera once in Awake so the target aspect ratio stays fully visible on
 * narrower screens.
 */
using UnityEngine;

public class MultiScreenCamera : MonoBehaviour
{
    [Header("Aspect ratio:")]
    public Vector2 width_height;
    [SerializeField]
    bool fixedSize;

    [SerializeField]
    bool anchorHorizoltal;

    [HideInInspector]
    public Camera cam;
    /// <summary>
    /// Original size, used as the base for scaling.
    /// </summary>
    [HideInInspector]
    public float sizeInit;
    void Awake()
    {
        GetParam();
        Anchor();
    }

    void GetParam()
    {
        cam = GetComponent<Camera>();
        sizeInit = cam.orthographicSize;
    }

    void Anchor()
    {
        float modifierAr = width_height.x / width_height.y * (float)Screen.height * 1 / (float)Screen.width;
        // A screen narrower than the target enlarges the size by modifierAr. anchorHorizoltal
        // applies the factor on wider screens too, which shrinks the view, and fixedSize turns off
        // any change.
        if (modifierAr > 1 || anchorHorizoltal)
        {
            if (!fixedSize)
            {
                cam.orthographicSize = sizeInit * modifierAr;
            }
        }
    }
}
