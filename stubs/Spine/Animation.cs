// Stand-in for spine-csharp's Animation: a named animation with its duration and its keyframe events (the timelines are art and missing).
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        /// <summary>The animation's events, in time order.</summary>
        internal readonly List<Event> events = new List<Event>();

        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }

        public string Name { get; }

        public float Duration { get; set; }
    }
}
