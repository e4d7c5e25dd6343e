/*
 * Stretches this object's scale so it fills screens whose aspect ratio differs from the camera's
 * target width_height.
 */
using UnityEngine;

public class MultiScreenBG : MonoBehaviour
{
    [SerializeField]
    MultiScreenCamera cameraMul;

    Vector2 width_height
    {
        get
        {
            return cameraMul.width_height;
        }
    }

    Vector3 scale;

    void Awake()
    {
        // The authored scale is read in Awake, before Anchor changes it in Start.
        GetParam();
    }

    void Start()
    {
        Anchor();
    }

    void GetParam()
    {
        scale = transform.localScale;
    }

    void Anchor()
    {
        // This is target aspect divided by screen aspect; for example, a 16:9 target on a 4:3
        // screen gives about 1.33, so Y grows. A wider screen gives less than 1, and X grows
        // instead.
        float modifierAr = width_height.x / width_height.y * (float)Screen.height * 1 / (float)Screen.width;
        Vector3 scale_Modifer = scale;
        if (modifierAr > 1)
        {
            scale_Modifer.y *= modifierAr;
        }
        else
        {
            scale_Modifer.x /= modifierAr;
        }
        transform.localScale = scale_Modifer;
    }
}
