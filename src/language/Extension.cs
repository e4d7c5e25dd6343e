using System.Collections.Generic;
using UnityEngine;
namespace language
{
    public static class Extension
    {
        public static void AddRange(this Dictionary<string, string> dic, Dictionary<string, string> d)
        {
            // Keys are copied first so the loop reads a fixed list; on a duplicate key the
            // existing value is kept and the key is only logged.
            List<string> keys = new List<string>(d.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                if (!dic.ContainsKey(keys[i]))
                {
                    dic.Add(keys[i], d[keys[i]]);
                }
                else
                {
                    Debug.Log(keys[i]);
                }
            }
        }
    }
}
