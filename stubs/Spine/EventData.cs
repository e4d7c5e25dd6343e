// Stand-in for spine-csharp's EventData: the name shared by the keyframe events of a skeleton.
namespace Spine
{
    public class EventData
    {
        public EventData(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
