// Stand-in for spine-csharp's Skin: the named set of attachments a skeleton wears (the attachments are art and missing).
namespace Spine
{
    public class Skin
    {
        public Skin(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
