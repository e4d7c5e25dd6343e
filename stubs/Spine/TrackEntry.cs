// Stand-in for spine-csharp's TrackEntry: one animation played on a track of an AnimationState (mixing is not modelled: MixDuration and MixTime are only kept).
namespace Spine
{
    public class TrackEntry
    {
        /// <summary>The entry queued after this one.</summary>
        internal TrackEntry next;

        /// <summary>For a queued entry: the previous entry's track time at which it starts.</summary>
        internal float delay;

        /// <summary>Track time up to which events were fired; -1 before the first update.</summary>
        internal float animationLast = -1;

        /// <summary>Track time at which the track is cleared (set for empty animations).</summary>
        internal float trackEnd = float.MaxValue;

        internal TrackEntry(int trackIndex, Animation animation, bool loop)
        {
            TrackIndex = trackIndex;
            Animation = animation;
            Loop = loop;
        }

        public int TrackIndex { get; }

        public Animation Animation { get; }

        public bool Loop { get; set; }

        public float TimeScale { get; set; } = 1;

        public float MixDuration { get; set; }

        public float MixTime { get; set; }

        /// <summary>Seconds the entry has played, scaled by the time scales.</summary>
        public float TrackTime { get; set; }

        public override string ToString()
        {
            return Animation.Name;
        }
    }
}
