// Stand-in for Firebase Realtime Database's FirebaseDatabase: an in-process JSON tree per database name (no network), with value-changed listeners.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Firebase.Database
{
    public sealed class FirebaseDatabase
    {
        static readonly Dictionary<string, FirebaseDatabase> instances = new Dictionary<string, FirebaseDatabase>();

        /// <summary>The whole tree of this database; null when it holds nothing.</summary>
        JToken data;
        readonly List<Listener> listeners = new List<Listener>();

        class Listener
        {
            public Query query;
            public EventHandler<ValueChangedEventArgs> handler;
            public JToken last;
        }

        static FirebaseDatabase()
        {
            // Listeners belong to the client objects that a reset destroys; the stored data is the
            // server's and stays.
            UnityEngine.Engine.OnReset += () =>
            {
                foreach (FirebaseDatabase database in instances.Values)
                    database.listeners.Clear();
            };
        }

        FirebaseDatabase() { }

        /// <summary>The app's database, named by the setting GAME_DATABASE_URL (the stand-in's
        /// google-services file); nothing is reached, the name only picks the in-process tree.</summary>
        public static FirebaseDatabase DefaultInstance
        {
            get
            {
                string url = Environment.GetEnvironmentVariable("GAME_DATABASE_URL") ?? "";
                FirebaseDatabase database;
                if (!instances.TryGetValue(url, out database))
                {
                    database = new FirebaseDatabase();
                    instances.Add(url, database);
                }
                return database;
            }
        }

        public DatabaseReference RootReference
        {
            get { return new DatabaseReference(this, ""); }
        }

        public DatabaseReference GetReference(string path)
        {
            return new DatabaseReference(this, NormalizePath(path));
        }

        /// <summary>Stand-in only: empties every in-process database and drops its listeners.</summary>
        public static void DropAll()
        {
            foreach (FirebaseDatabase database in instances.Values)
            {
                database.data = null;
                database.listeners.Clear();
            }
        }

        internal static string NormalizePath(string path)
        {
            if (string.IsNullOrEmpty(path)) return "";
            return string.Join("/", path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
        }

        static string[] Segments(string path)
        {
            return path.Length == 0 ? new string[0] : path.Split('/');
        }

        #region Tree
        /// <summary>
        /// A write lands in the tree and reaches every related listener before the call returns,
        /// with no database rules applied; Firebase checks each write against the database's rules
        /// and raises its events later, on the main thread.
        /// </summary>
        internal void Set(string path, JToken value)
        {
            value = Normalize(value);
            string[] segments = Segments(path);
            if (segments.Length == 0)
            {
                data = value;
            }
            else
            {
                if (!(data is JObject))
                {
                    if (value == null) { Notify(path); return; }
                    data = new JObject();
                }
                JObject obj = (JObject)data;
                var parents = new List<JObject> { obj };
                for (int i = 0; i < segments.Length - 1; i++)
                {
                    JObject child = obj[segments[i]] as JObject;
                    if (child == null)
                    {
                        if (value == null) { Notify(path); return; }
                        child = new JObject();
                        obj[segments[i]] = child;
                    }
                    obj = child;
                    parents.Add(obj);
                }
                if (value == null) obj.Remove(segments[segments.Length - 1]);
                else obj[segments[segments.Length - 1]] = value;

                // An object left with no children no longer exists.
                for (int i = parents.Count - 1; i > 0; i--)
                {
                    if (parents[i].Count == 0) parents[i - 1].Remove(segments[i - 1]);
                }
                if (((JObject)data).Count == 0) data = null;
            }
            Notify(path);
        }

        /// <summary>Firebase's storage form: no nulls, no empty objects, arrays as objects keyed
        /// "0", "1", …, whole numbers as integers.</summary>
        static JToken Normalize(JToken token)
        {
            if (token == null) return null;
            switch (token.Type)
            {
                case JTokenType.Object:
                {
                    var obj = new JObject();
                    foreach (JProperty property in ((JObject)token).Properties())
                    {
                        JToken value = Normalize(property.Value);
                        if (value != null) obj[property.Name] = value;
                    }
                    return obj.Count == 0 ? null : obj;
                }
                case JTokenType.Array:
                {
                    var obj = new JObject();
                    JArray array = (JArray)token;
                    for (int i = 0; i < array.Count; i++)
                    {
                        JToken value = Normalize(array[i]);
                        if (value != null) obj[i.ToString()] = value;
                    }
                    return obj.Count == 0 ? null : obj;
                }
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                case JTokenType.Float:
                {
                    double d = token.Value<double>();
                    if (Math.Floor(d) == d && d >= long.MinValue && d <= long.MaxValue) return new JValue((long)d);
                    return new JValue(d);
                }
                case JTokenType.Integer:
                case JTokenType.String:
                case JTokenType.Boolean:
                    return new JValue(((JValue)token).Value);
                default:
                    return new JValue(token.ToString());
            }
        }

        internal static JToken ParseJson(string json)
        {
            using (var reader = new JsonTextReader(new StringReader(json)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                reader.FloatParseHandling = FloatParseHandling.Double;
                JToken token = JToken.ReadFrom(reader);
                if (reader.Read()) throw new JsonReaderException("Additional text after the JSON value.");
                return token;
            }
        }
        #endregion

        #region Queries
        internal DataSnapshot Snapshot(Query query)
        {
            string[] segments = Segments(query.path);
            string key = segments.Length == 0 ? null : segments[segments.Length - 1];
            JToken node = Select(data, segments);
            node = node == null ? null : node.DeepClone();
            JObject obj = node as JObject;
            if (obj == null || !query.HasOrder) return new DataSnapshot(key, node, null);

            var keys = new List<string>();
            foreach (JProperty property in obj.Properties()) keys.Add(property.Name);
            if (query.orderByChild != null)
            {
                string[] childPath = Segments(NormalizePath(query.orderByChild));
                keys.Sort((a, b) =>
                {
                    int result = CompareValues(Select(obj[a], childPath), Select(obj[b], childPath));
                    return result != 0 ? result : CompareKeys(a, b);
                });
            }
            else keys.Sort(CompareKeys);

            if (query.limitToLast > 0 && keys.Count > query.limitToLast)
                keys.RemoveRange(0, keys.Count - query.limitToLast);

            var result2 = new JObject();
            foreach (string k in keys) result2[k] = obj[k];
            return new DataSnapshot(key, result2.Count == 0 ? null : result2, keys);
        }

        static JToken Select(JToken node, string[] path)
        {
            foreach (string segment in path)
            {
                JObject obj = node as JObject;
                if (obj == null) return null;
                node = obj[segment];
            }
            return node;
        }

        static int Rank(JToken value)
        {
            if (value == null) return 0;
            switch (value.Type)
            {
                case JTokenType.Boolean: return value.Value<bool>() ? 2 : 1;
                case JTokenType.Integer:
                case JTokenType.Float: return 3;
                case JTokenType.String: return 4;
                default: return 5;
            }
        }

        /// <summary>Firebase's order of child values: missing, false, true, numbers, strings,
        /// objects.</summary>
        static int CompareValues(JToken a, JToken b)
        {
            int ra = Rank(a), rb = Rank(b);
            if (ra != rb) return ra.CompareTo(rb);
            if (ra == 3) return a.Value<double>().CompareTo(b.Value<double>());
            if (ra == 4) return string.CompareOrdinal(a.Value<string>(), b.Value<string>());
            return 0;
        }

        static bool IsIndexKey(string key, out int index)
        {
            index = 0;
            return int.TryParse(key, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out index)
                && index.ToString(System.Globalization.CultureInfo.InvariantCulture) == key;
        }

        /// <summary>Firebase's order of keys: integer keys numerically first, then strings.</summary>
        internal static int CompareKeys(string a, string b)
        {
            int ia, ib;
            bool na = IsIndexKey(a, out ia), nb = IsIndexKey(b, out ib);
            if (na && nb) return ia.CompareTo(ib);
            if (na != nb) return na ? -1 : 1;
            return string.CompareOrdinal(a, b);
        }

        /// <summary>An object whose keys are all integers, more than half of 0..max present, reads
        /// back as an array.</summary>
        internal static bool IsArrayLike(JObject obj, out int max)
        {
            max = -1;
            foreach (JProperty property in obj.Properties())
            {
                int index;
                if (!IsIndexKey(property.Name, out index)) return false;
                if (index > max) max = index;
            }
            return max >= 0 && obj.Count * 2 > max + 1;
        }
        #endregion

        #region Listeners
        /// <summary>
        /// The handler runs inside the subscribing call with the current value, before that call
        /// returns; Firebase delivers this first event later, once the data has loaded.
        /// </summary>
        internal void AddListener(Query query, EventHandler<ValueChangedEventArgs> handler)
        {
            if (handler == null) return;
            DataSnapshot snapshot = Snapshot(query);
            var listener = new Listener { query = query, handler = handler, last = snapshot.data };
            listeners.Add(listener);
            // The first event carries the current value, as soon as the listener is added.
            handler(query, new ValueChangedEventArgs(snapshot));
        }

        internal void RemoveListener(Query query, EventHandler<ValueChangedEventArgs> handler)
        {
            int index = listeners.FindIndex(x => x.query.SameSpec(query) && x.handler == handler);
            if (index != -1) listeners.RemoveAt(index);
        }

        /// <summary>After a write, each listener at, above or below the written path whose value
        /// changed is told, on the caller's (main) thread.</summary>
        void Notify(string path)
        {
            foreach (Listener listener in listeners.ToArray())
            {
                if (!listeners.Contains(listener)) continue;
                string other = listener.query.path;
                bool related = path.Length == 0 || other.Length == 0 || path == other
                    || path.StartsWith(other + "/", StringComparison.Ordinal) || other.StartsWith(path + "/", StringComparison.Ordinal);
                if (!related) continue;
                DataSnapshot snapshot = Snapshot(listener.query);
                if (JToken.DeepEquals(listener.last, snapshot.data)) continue;
                listener.last = snapshot.data;
                listener.handler(listener.query, new ValueChangedEventArgs(snapshot));
            }
        }
        #endregion
    }
}
