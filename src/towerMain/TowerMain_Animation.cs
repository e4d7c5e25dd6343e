/*
 * Adds skin switching to the shared character animation, applied to the skeleton of
 * skeletonAnimation.
 */
using System;
using Spine.Unity;
using UnityEngine;
using Random = UnityEngine.Random;

namespace towerMain
{
    public class TowerMain_Animation : Character_Animation
    {
        public void SetSkin(string skinName)
        {
            skeletonAnimation.Skeleton.SetSkin(skinName);
        }
    }
}
