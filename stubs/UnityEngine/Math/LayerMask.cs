// Stand-in for Unity's LayerMask: a 32-bit layer mask; layer names are Unity's built-in ones plus names registered at run time.
namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly string[] layerNames = NewNames();

        private int m_Mask;

        public int value { get => m_Mask; set => m_Mask = value; }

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

        public static string LayerToName(int layer)
        {
            if (layer < 0 || layer > 31) return "";
            return layerNames[layer] ?? "";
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

        // Stand-in only (the project's Tags and Layers settings): names a user layer.
        // With layer -1 the name gets the first free user layer (8..31); returns the layer, or the existing one.
        internal static int RegisterLayer(string layerName, int layer = -1)
        {
            int existing = NameToLayer(layerName);
            if (existing != -1) return existing;
            if (layer == -1)
            {
                for (int i = 8; i < 32 && layer == -1; i++)
                    if (layerNames[i] == null) layer = i;
                if (layer == -1) return -1;
            }
            layerNames[layer] = layerName;
            return layer;
        }

        public override string ToString() { return m_Mask.ToString(); }
    }
}
