/*
 * Fades a GameObject and all of its descendants by writing one alpha to every SpriteRenderer and
 * TextMeshPro found in the hierarchy. Setting AlPha runs the recursive update only when the value
 * changes.
 */
using UnityEngine;
using TMPro;

public class FadeObject : MonoBehaviour
{
    /// <summary>
    /// Cached alpha starts at 1, so assigning 1 first does nothing.
    /// </summary>
    float a = 1;
    public float AlPha
    {
        get
        {
            return a;
        }
        set
        {
            if (a != value)
            {
                SetAlpha(gameObject, value);
                a = value;
            }
        }
    }

    private void SetAlpha(GameObject target, float a)
    {

        var sprite = target.GetComponent<SpriteRenderer>();
        if (sprite)
        {
            var c = sprite.color;
            c.a = a;
            sprite.color = c;
        }

        var text = target.GetComponent<TextMeshPro>();
        if (text)
        {
            var c = text.faceColor;
            // The TextMeshPro face color is a byte color, so the 0–1 alpha is clamped and scaled;
            // for example, 0.2 becomes 51.
            c.a = (byte)Mathf.RoundToInt(Mathf.Clamp01(a) * 255f);
            text.faceColor = c;
        }

        for (int i = 0; i < target.transform.childCount; i++)
        {
            SetAlpha(target.transform.GetChild(i).gameObject, a);
        }
    }
}
