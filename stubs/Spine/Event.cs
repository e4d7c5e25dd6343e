// Stand-in for spine-csharp's Event: a keyframe event of an animation, fired by AnimationState when the track time passes it.
namespace Spine
{
    public class Event
    {
        public Event(float time, EventData data)
        {
            Time = time;
            Data = data;
        }

        public EventData Data { get; }

        public float Time { get; }
    }
}
