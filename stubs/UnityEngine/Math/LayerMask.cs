// Stand-in for Unity's LayerMask: a 32-bit layer mask; layer names are Unity's built-in ones plus names registered at run time.
namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly string[] layerNames = NewNames();

        private int m_Mask;

        public int value => m_Mask;

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

        public static implicit operator LayerMask(int intVal)
        {
            LayerMask mask;
            mask.m_Mask = intVal;
            return mask;
        }

        private static string[] NewNames()
        {
            string[] names = new string[32];
            names[0] = "Default";
            names[1] = "TransparentFX";
            names[2] = "Ignore Raycast";
            names[4] = "Water";
            names[5] = "UI";
            return names;
        }

        // -1 when no layer has that name, as in Unity.
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            for (int i = 0; i < 32; i++)
                if (layerNames[i] == layerName) return i;
            return -1;
        }

        // Unknown names are skipped, as in Unity.
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string name in layerNames)
            {
                int layer = NameToLayer(name);
                if (layer != -1) mask |= 1 << layer;
            }
            return mask;
        }

        // Stand-in only (the project's Tags and Layers settings): gives the name the first free user layer (8..31);
        // returns that layer, or the existing one, or -1 when none is free.
        internal static int RegisterLayer(string layerName)
        {
            int existing = NameToLayer(layerName);
            if (existing != -1) return existing;
            for (int i = 8; i < 32; i++)
            {
                if (layerNames[i] != null) continue;
                layerNames[i] = layerName;
                return i;
            }
            return -1;
        }

        public override string ToString() { return m_Mask.ToString(); }
    }
}
