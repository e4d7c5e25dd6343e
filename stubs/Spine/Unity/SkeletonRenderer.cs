// Stand-in for Spine.Unity's SkeletonRenderer: owns the Skeleton built from its data asset (a blank one when none is set; copies made by Instantiate share it). Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonRenderer : MonoBehaviour
    {
        /// <summary>Left unset, a blank asset is made when the skeleton is first used.</summary>
        public SkeletonDataAsset skeletonDataAsset;

        // Built on first use, for this component alone (Instantiate does not copy them).
        Skeleton skeleton;
        Spine.AnimationState state;

        public Skeleton Skeleton
        {
            get
            {
                Initialize();
                return skeleton;
            }
        }

        internal Spine.AnimationState State
        {
            get
            {
                Initialize();
                return state;
            }
        }

        internal bool IsInitialized => skeleton != null;

        void Initialize()
        {
            if (skeleton != null)
            {
                return;
            }
            if (skeletonDataAsset == null)
            {
                skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            }
            SkeletonData data = skeletonDataAsset.GetSkeletonData(false);
            AddAnimationsNamedByScripts(data);
            skeleton = new Skeleton(data);
            state = new Spine.AnimationState(data);
        }

        /// <summary>
        /// The art's animation list is missing: the names that the scripts of this object, its
        /// children and its parents give in [SpineAnimation] fields (the inspector's picks from that
        /// list) become animations of the data, so enumerating Animations finds them.
        /// </summary>
        void AddAnimationsNamedByScripts(SkeletonData data)
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>(GetComponentsInChildren<MonoBehaviour>(true));
            for (Transform parent = transform.parent; parent != null; parent = parent.parent)
            {
                scripts.AddRange(parent.GetComponents<MonoBehaviour>());
            }
            foreach (MonoBehaviour script in scripts)
            {
                for (Type type = script.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!field.IsDefined(typeof(SpineAnimation), true))
                        {
                            continue;
                        }
                        object value = field.GetValue(script);
                        if (value is string animationName)
                        {
                            data.FindAnimation(animationName);
                        }
                        else if (value is string[] names)
                        {
                            foreach (string n in names)
                            {
                                data.FindAnimation(n);
                            }
                        }
                    }
                }
            }
        }
    }
}
