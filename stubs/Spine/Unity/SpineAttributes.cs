// Stand-in for Spine.Unity's inspector attributes (SpineAttributeBase, SpineAnimation, SpineEvent, SpineSkin): they mark string fields that name a skeleton's animations, events or skins.
using System;
using UnityEngine;

namespace Spine.Unity
{
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public abstract class SpineAttributeBase : PropertyAttribute
    {
        /// <summary>Name of the field that holds the skeleton to pick from (inspector only).</summary>
        public string dataField = "";
    }

    public class SpineAnimation : SpineAttributeBase
    {
    }

    public class SpineEvent : SpineAttributeBase
    {
    }

    public class SpineSkin : SpineAttributeBase
    {
    }
}
