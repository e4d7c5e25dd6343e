/*
 * Field attribute that stores a min and a max bound, 0 and 1 when none are given; it holds nothing
 * beyond the two readonly values.
 */
using UnityEngine;
using System;

[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
public class MinMaxSliderAttribute : PropertyAttribute {
    public readonly float min;
    public readonly float max;

    public MinMaxSliderAttribute() : this(0, 1) {}

    public MinMaxSliderAttribute(float min, float max) {
        this.min = min;
        this.max = max;
    }
}
