// Stand-in for Spine.Unity's SkeletonDataAsset: the asset holding a skeleton's data; the exported data is art and missing, so it holds a blank SkeletonData.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        SkeletonData skeletonData;

        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (skeletonData == null)
            {
                skeletonData = new SkeletonData();
            }
            return skeletonData;
        }
    }
}
