// Stand-in for Firebase Realtime Database's DataSnapshot: a copy of the value at a path (or of a query's children, in query order).
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Firebase.Database
{
    public class DataSnapshot
    {
        internal readonly JToken data;
        readonly List<string> order;

        internal DataSnapshot(string key, JToken data, List<string> order)
        {
            Key = key;
            this.data = data;
            this.order = order;
        }

        public string Key { get; private set; }

        /// <summary>As Firebase gives it: Dictionary&lt;string, object&gt;, List&lt;object&gt;, long, double,
        /// string, bool, or null when nothing is stored.</summary>
        public object Value
        {
            get { return ToValue(data); }
        }

        public IEnumerable<DataSnapshot> Children
        {
            get
            {
                JObject obj = data as JObject;
                if (obj == null) yield break;
                List<string> keys = order;
                if (keys == null)
                {
                    keys = new List<string>();
                    foreach (JProperty property in obj.Properties()) keys.Add(property.Name);
                    keys.Sort(FirebaseDatabase.CompareKeys);
                }
                foreach (string key in keys)
                    yield return new DataSnapshot(key, obj[key], null);
            }
        }

        public string GetRawJsonValue()
        {
            if (data == null) return null;
            return ToJson(data).ToString(Formatting.None);
        }

        static object ToValue(JToken token)
        {
            if (token == null) return null;
            JObject obj = token as JObject;
            if (obj != null)
            {
                int max;
                if (FirebaseDatabase.IsArrayLike(obj, out max))
                {
                    var list = new List<object>();
                    for (int i = 0; i <= max; i++) list.Add(ToValue(obj[i.ToString()]));
                    return list;
                }
                var dictionary = new Dictionary<string, object>();
                foreach (JProperty property in obj.Properties()) dictionary.Add(property.Name, ToValue(property.Value));
                return dictionary;
            }
            switch (token.Type)
            {
                case JTokenType.Integer: return token.Value<long>();
                case JTokenType.Float: return token.Value<double>();
                case JTokenType.Boolean: return token.Value<bool>();
                default: return token.Value<string>();
            }
        }

        static JToken ToJson(JToken token)
        {
            JObject obj = token as JObject;
            if (obj == null) return token;
            int max;
            if (FirebaseDatabase.IsArrayLike(obj, out max))
            {
                var array = new JArray();
                for (int i = 0; i <= max; i++)
                {
                    JToken item = obj[i.ToString()];
                    array.Add(item == null ? JValue.CreateNull() : ToJson(item));
                }
                return array;
            }
            var result = new JObject();
            foreach (JProperty property in obj.Properties()) result[property.Name] = ToJson(property.Value);
            return result;
        }
    }
}
