// Stand-in for spine-csharp's SkeletonData: the skeleton data is art and missing, so a blank one knows any animation name (default duration, no events); Define sets an animation's duration and events.
using System.Collections.Generic;
using System.Linq;

namespace Spine
{
    public class SkeletonData
    {
        /// <summary>Duration of an animation nobody defined.</summary>
        const float DefaultDuration = 1f;

        readonly ExposedList<Animation> animations = new ExposedList<Animation>();
        readonly Dictionary<string, EventData> events = new Dictionary<string, EventData>();

        /// <summary>The animations known so far: those defined or asked for.</summary>
        public ExposedList<Animation> Animations => animations;

        /// <summary>
        /// Any name is an animation of the blank data (made with DefaultDuration the first time it is
        /// asked for); an empty name is none, as in the art.
        /// </summary>
        public Animation FindAnimation(string animationName)
        {
            if (string.IsNullOrEmpty(animationName))
            {
                return null;
            }
            foreach (Animation animation in animations)
            {
                if (animation.Name == animationName)
                {
                    return animation;
                }
            }
            Animation added = new Animation(animationName, DefaultDuration);
            animations.Add(added);
            return added;
        }

        /// <summary>
        /// Stand-in only: gives the animation its duration and its keyframe events (name, time in
        /// seconds), replacing what it had.
        /// </summary>
        public Animation Define(string animation, float duration, params (string name, float time)[] events)
        {
            Animation found = FindAnimation(animation);
            found.Duration = duration;
            found.events.Clear();
            foreach (var e in events.OrderBy(e => e.time))
            {
                found.events.Add(new Event(e.time, FindEvent(e.name)));
            }
            return found;
        }

        EventData FindEvent(string eventName)
        {
            EventData data;
            if (!events.TryGetValue(eventName, out data))
            {
                data = new EventData(eventName);
                events.Add(eventName, data);
            }
            return data;
        }
    }
}
