// Stand-in for Unity's Resources: ScriptableObject assets read from JSON files under <output>/Resources/<path>.json (fields by name), plus in-memory assets that a test or the example registers; each asset is loaded once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    // A file holds one asset (a JSON object) or several assets under the same path (a JSON array, told apart by type).
    // The asset's type is the "$type" property (full or short type name) if present, else the type asked for.
    // Fields are filled by name: public ones and [SerializeField] private ones, base classes included; enums by name or
    // number; references to Unity objects are not read (they stay null). Paths are case-insensitive, as in Unity.
    public static class Resources
    {
        private static readonly List<KeyValuePair<string, Object>> s_Registered = new List<KeyValuePair<string, Object>>();
        private static Dictionary<string, string> s_Files;              // path key -> file
        private static readonly Dictionary<string, JObject[]> s_Entries = new Dictionary<string, JObject[]>();
        private static readonly Dictionary<string, Object[]> s_Loaded = new Dictionary<string, Object[]>();
        private static Dictionary<string, Type> s_TypesByName;

        private static readonly JsonSerializer s_Serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new UnityFieldResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            MissingMemberHandling = MissingMemberHandling.Ignore,
        });

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = Key(path);
            foreach (KeyValuePair<string, Object> r in s_Registered)
            {
                if (r.Key == key && !Object.IsNull(r.Value) && systemTypeInstance.IsInstanceOfType(r.Value)) return r.Value;
            }
            return FileAssets(key, systemTypeInstance, false).FirstOrDefault();
        }

        // Every asset of type T in the folder and its subfolders ("" = everywhere), in path order.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Key(path);
            List<KeyValuePair<string, Object>> found = new List<KeyValuePair<string, Object>>();
            foreach (KeyValuePair<string, Object> r in s_Registered)
            {
                if (InFolder(r.Key, folder) && !Object.IsNull(r.Value) && r.Value is T) found.Add(r);
            }
            foreach (string key in Files().Keys)
            {
                if (!InFolder(key, folder)) continue;
                foreach (Object o in FileAssets(key, typeof(T), true)) found.Add(new KeyValuePair<string, Object>(key, o));
            }
            return found.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => (T)p.Value).ToArray();
        }

        // Stand-in only: adds an in-memory asset under `path` for Load/LoadAll. A GameObject becomes a prefab: it leaves the
        // scene (no more messages, not found by Find, FindObjectsOfType or GameObject.AllLive) and is marked active, so the
        // copies that Instantiate makes start active (build it inactive so that its own Awake never runs).
        public static void Register(string path, Object asset)
        {
            if (Object.IsNull(asset)) return;
            if (asset is GameObject go)
            {
                go.m_Transform.SetParentRaw(null);
                MarkAsset(go);
                go.m_ActiveSelf = true;
                Engine.RefreshActive(go);
            }
            s_Registered.Add(new KeyValuePair<string, Object>(Key(path), asset));
        }

        private static void MarkAsset(GameObject go)
        {
            go.m_IsAsset = true;
            foreach (Transform child in go.m_Transform.m_Children) MarkAsset(child.m_GameObject);
        }

        internal static void ResetState()
        {
            s_Registered.Clear();
            s_Files = null;
            s_Entries.Clear();
            s_Loaded.Clear();
        }

        private static string Key(string path)
        {
            return (path ?? "").Replace('\\', '/').Trim('/').ToLowerInvariant();
        }

        private static bool InFolder(string key, string folder)
        {
            return folder.Length == 0 || key == folder || key.StartsWith(folder + "/", StringComparison.Ordinal);
        }

        private static Dictionary<string, string> Files()
        {
            if (s_Files != null) return s_Files;
            s_Files = new Dictionary<string, string>();
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(root)) return s_Files;
            foreach (string file in Directory.GetFiles(root, "*.json", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                string rel = file.Substring(root.Length).Replace('\\', '/');
                s_Files[Key(rel.Substring(0, rel.Length - ".json".Length))] = file;
            }
            return s_Files;
        }

        // The assets of the file at `key` that are of type `want`; made once, then the same instances.
        // strict (LoadAll): an entry without "$type" counts as `want` only if each of its properties is a field of `want`.
        private static IEnumerable<Object> FileAssets(string key, Type want, bool strict)
        {
            if (!Files().TryGetValue(key, out string file)) yield break;
            if (!s_Entries.TryGetValue(key, out JObject[] entries))
            {
                entries = Parse(file);
                s_Entries[key] = entries;
                s_Loaded[key] = new Object[entries.Length];
            }
            Object[] made = s_Loaded[key];
            for (int i = 0; i < entries.Length; i++)
            {
                if (made[i] == null)
                {
                    Type type = TypeOf(entries[i], file);
                    if (type == null)
                    {
                        bool concrete = typeof(ScriptableObject).IsAssignableFrom(want) && !want.IsAbstract;
                        if (!concrete || (strict && !FieldsMatch(entries[i], want))) continue;
                        type = want;
                    }
                    if (!want.IsAssignableFrom(type)) continue;
                    made[i] = Create(type, entries[i], Path.GetFileNameWithoutExtension(file), file);
                }
                if (made[i] != null && want.IsInstanceOfType(made[i])) yield return made[i];
            }
        }

        private static JObject[] Parse(string file)
        {
            try
            {
                JToken token = JToken.Parse(File.ReadAllText(file));
                if (token is JArray array) return array.OfType<JObject>().ToArray();
                if (token is JObject obj) return new[] { obj };
            }
            catch (Exception e)
            {
                Debug.LogError("Resources: cannot read " + file + ": " + e.Message);
            }
            return new JObject[0];
        }

        private static Type TypeOf(JObject entry, string file)
        {
            string name = (string)entry["$type"];
            if (string.IsNullOrEmpty(name)) return null;
            if (s_TypesByName == null)
            {
                s_TypesByName = new Dictionary<string, Type>();
                foreach (Type t in typeof(Resources).Assembly.GetTypes().Where(t => typeof(ScriptableObject).IsAssignableFrom(t)))
                {
                    s_TypesByName[t.FullName] = t;
                    if (!s_TypesByName.ContainsKey(t.Name)) s_TypesByName[t.Name] = t;
                }
            }
            if (s_TypesByName.TryGetValue(name, out Type type)) return type;
            Debug.LogError("Resources: unknown $type " + name + " in " + file);
            return null;
        }

        private static bool FieldsMatch(JObject entry, Type type)
        {
            HashSet<string> fields = new HashSet<string>(UnityFieldResolver.SerializedFields(type).Select(f => f.Name));
            return entry.Properties().All(p => p.Name == "$type" || fields.Contains(p.Name));
        }

        private static Object Create(Type type, JObject entry, string name, string file)
        {
            ScriptableObject asset = ScriptableObject.CreateInstance(type);
            if (asset == null) return null;
            asset.name = name;
            JObject data = (JObject)entry.DeepClone();
            data.Remove("$type");
            try
            {
                using (JsonReader reader = data.CreateReader()) s_Serializer.Populate(reader, asset);
            }
            catch (Exception e)
            {
                Debug.LogError("Resources: error in " + file + ": " + e.Message);
            }
            return asset;
        }

        // Unity's serialization rule: fields only, public or [SerializeField], not [NonSerialized]; Unity object references read as null.
        private sealed class UnityFieldResolver : DefaultContractResolver
        {
            private static readonly JsonConverter s_NoReference = new NoReferenceConverter();

            internal static List<FieldInfo> SerializedFields(Type type)
            {
                List<FieldInfo> list = new List<FieldInfo>();
                HashSet<string> seen = new HashSet<string>();
                for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(ScriptableObject); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) continue;
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                        if (seen.Add(f.Name)) list.Add(f);
                    }
                }
                return list;
            }

            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                if (objectType.Assembly != typeof(Object).Assembly) return base.GetSerializableMembers(objectType);
                return SerializedFields(objectType).Cast<MemberInfo>().ToList();
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = true;
                p.Writable = true;
                return p;
            }

            protected override JsonContract CreateContract(Type objectType)
            {
                JsonContract c = base.CreateContract(objectType);
                if (typeof(Object).IsAssignableFrom(objectType)) c.Converter = s_NoReference;
                return c;
            }
        }

        private sealed class NoReferenceConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) { return typeof(Object).IsAssignableFrom(objectType); }
            public override bool CanWrite => false;

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                reader.Skip();
                return null;
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) { writer.WriteNull(); }
        }
    }
}
