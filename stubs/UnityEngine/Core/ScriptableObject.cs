// Stand-in for Unity's ScriptableObject: a data asset object (made by CreateInstance or loaded by Resources).
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

        public static ScriptableObject CreateInstance(Type type)
        {
            if (type == null || type.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(type))
            {
                Debug.LogError("CreateInstance: " + type + " is not a concrete ScriptableObject type");
                return null;
            }
            return (ScriptableObject)Activator.CreateInstance(type, true);
        }
    }
}
