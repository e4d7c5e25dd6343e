// Stand-in for Unity's LayerMask: a 32-bit layer mask; layer names are Unity's built-in ones plus the project's user layers from its Tags and Layers settings (src/ProjectSettings/TagManager.json, copied to the output).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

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
            string file = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.json");
            if (!File.Exists(file)) return names;
            Dictionary<string, Dictionary<int, string>> settings = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<int, string>>>(File.ReadAllText(file));
            foreach (KeyValuePair<int, string> layer in settings["layers"]) names[layer.Key] = layer.Value;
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

        public override string ToString() { return m_Mask.ToString(); }
    }
}
