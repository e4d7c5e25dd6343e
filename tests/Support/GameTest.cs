using System;
using System.Reflection;
using Firebase.Database;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Base of every test: the engine stand-in is static, so each test starts from a clean engine
    /// and clean game statics, and builds the objects its scene would hold with the game's own
    /// classes (the parts several scenes share are in SceneParts.cs).
    /// </summary>
    public abstract partial class GameTest : IDisposable
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        protected GameTest()
        {
            Engine.Reset();
            ResetStatics();
        }

        public virtual void Dispose()
        {
            Engine.Reset();
            ResetStatics();
        }

        /// <summary>
        /// What Engine.Reset does not clear: the game's statics (sign-in flag, title start, chosen
        /// mode/map/level, quest map, cached language) go back to their start values; the server's
        /// data and the store account are emptied.
        /// </summary>
        static void ResetStatics()
        {
            FirebaseDatabase.DropAll();
            Store.Billing.ResetAccount();
            Set(typeof(ServiceManager), "isSignin", false);
            Set(typeof(language.LanguageManager), "languageAssets", null);
            Set(typeof(language.LanguageManager), "languageSave", null);
            GameStart_Manager.start = false;
            BoardQuestKillEnemies.map = 0;
            GameSetup.gameMode = GameMode.normal;
            GameSetup.map = 24;
            GameSetup.level = 1;
        }

        /// <summary>A new active GameObject holding a component of type T.</summary>
        protected static T Make<T>(string name = null, Transform parent = null) where T : Component
        {
            GameObject go = new GameObject(name ?? typeof(T).Name);
            if (parent != null) go.transform.SetParent(parent);
            return go.AddComponent<T>();
        }

        /// <summary>A new GameObject, inactive until its fields are set, as a scene's object is.</summary>
        protected static T MakeInactive<T>(string name = null) where T : Component
        {
            GameObject go = new GameObject(name ?? typeof(T).Name);
            go.SetActive(false);
            return go.AddComponent<T>();
        }

        protected static GameObject Child(Component parent, string name = "child", bool active = true)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            go.SetActive(active);
            return go;
        }

        /// <summary>Sets a field (serialized or not) as the scene or the inspector would.</summary>
        protected static T Set<T>(T target, string field, object value)
        {
            FieldFor(target is Type t ? t : target.GetType(), field).SetValue(target is Type ? null : target, value);
            return target;
        }

        protected static V Get<V>(object target, string field)
        {
            return (V)FieldFor(target is Type t ? t : target.GetType(), field).GetValue(target is Type ? null : target);
        }

        /// <summary>Calls a method (private too), as a button or the engine would.</summary>
        protected static object Call(object target, string method, params object[] args)
        {
            Type type = target is Type t ? t : target.GetType();
            for (Type k = type; k != null; k = k.BaseType)
            {
                foreach (MethodInfo m in k.GetMethods(All | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == method && m.GetParameters().Length == args.Length)
                        return m.Invoke(target is Type ? null : target, args);
                }
            }
            throw new MissingMethodException(type.Name, method);
        }

        static FieldInfo FieldFor(Type type, string field)
        {
            for (Type k = type; k != null; k = k.BaseType)
            {
                FieldInfo f = k.GetField(field, All | BindingFlags.DeclaredOnly);
                if (f != null) return f;
            }
            throw new MissingFieldException(type.Name, field);
        }
    }
}
