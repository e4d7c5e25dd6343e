using System;
using UnityEngine;

/// <summary>
/// A count slider between minValue and maxValue. Setting Value clamps it to the range, moves the
/// fill and always fires onChange, even when the value is the same as before.
/// </summary>
public class Slider : MonoBehaviour
{
    public float minValue;
    public float maxValue;
    public Action<float> onChange;

    // The fill's x scale shows where the value sits between min and max.
    [SerializeField] private Transform fill;
    private float value;

    public float Value
    {
        get => value;
        set
        {
            this.value = Mathf.Clamp(value, minValue, maxValue);
            if (fill != null)
            {
                float rate = maxValue > minValue ? (this.value - minValue) / (maxValue - minValue) : 1;
                fill.localScale = new Vector3(rate, 1, 1);
            }
            if (onChange != null)
            {
                onChange(this.value);
            }
        }
    }
}
