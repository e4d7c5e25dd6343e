// Stand-in for Spine.Unity's SkeletonRenderer: owns the Skeleton built from its SkeletonData (a blank data when none is given; copies made by Instantiate share it, as they share Spine's data asset). Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonRenderer : MonoBehaviour
    {
        /// <summary>
        /// Stand-in only: the skeleton's data. A test or example may set it, or call Define on
        /// Skeleton.Data; left null, a blank one is made when the skeleton is first used.
        /// </summary>
        public SkeletonData skeletonData;

        // The skeleton and state belong to this component alone: a copy made by Instantiate shares the
        // reference, sees another owner and builds its own.
        internal class Runtime
        {
            public SkeletonRenderer owner;
            public Skeleton skeleton;
            public Spine.AnimationState state;
        }

        Runtime runtime;

        public Skeleton Skeleton => Initialize().skeleton;

        internal bool IsInitialized => runtime != null && ReferenceEquals(runtime.owner, this);

        internal Runtime Initialize()
        {
            if (IsInitialized)
            {
                return runtime;
            }
            if (skeletonData == null)
            {
                skeletonData = new SkeletonData();
            }
            AddAnimationsNamedByScripts();
            runtime = new Runtime
            {
                owner = this,
                skeleton = new Skeleton(skeletonData),
                state = new Spine.AnimationState(skeletonData)
            };
            return runtime;
        }

        /// <summary>
        /// The art's animation list is missing: the names that the scripts of this object, its
        /// children and its parents give in [SpineAnimation] fields (the inspector's picks from that
        /// list) become animations of the data, so enumerating Animations finds them.
        /// </summary>
        void AddAnimationsNamedByScripts()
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
                            skeletonData.FindAnimation(animationName);
                        }
                        else if (value is string[] names)
                        {
                            foreach (string n in names)
                            {
                                skeletonData.FindAnimation(n);
                            }
                        }
                    }
                }
            }
        }
    }
}
