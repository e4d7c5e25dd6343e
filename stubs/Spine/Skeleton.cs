// Stand-in for spine-csharp's Skeleton: the posed instance of a SkeletonData; keeps its skin, colour and slots (a blank skeleton has any slot or skin asked for).
using System.Collections.Generic;

namespace Spine
{
    public class Skeleton
    {
        readonly Dictionary<string, Slot> slots = new Dictionary<string, Slot>();

        public Skeleton(SkeletonData data)
        {
            Data = data;
        }

        public SkeletonData Data { get; }

        public Skin Skin { get; private set; }

        public float R { get; set; } = 1;
        public float G { get; set; } = 1;
        public float B { get; set; } = 1;
        public float A { get; set; } = 1;

        public void SetSkin(string skinName)
        {
            Skin = new Skin(skinName);
        }

        /// <summary>Null for an empty name, as no slot of the art has one.</summary>
        public Slot FindSlot(string slotName)
        {
            if (string.IsNullOrEmpty(slotName))
            {
                return null;
            }
            Slot slot;
            if (!slots.TryGetValue(slotName, out slot))
            {
                slot = new Slot();
                slots.Add(slotName, slot);
            }
            return slot;
        }
    }
}
