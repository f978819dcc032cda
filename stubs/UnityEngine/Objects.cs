// Stand-in for Unity's objects and components (UnityEngine is an engine and is not rebuilt here):
// GameObject, Component, MonoBehaviour and Camera, with the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class HideInInspector : Attribute { }

    public class Object
    {
        public string name;

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        // The array is of the asked type, so callers may cast it to that type's array.
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
            var result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            bool was = activeSelf;
            activeSelf = value;
            // Turning an object off calls no OnDisable in this stub, unlike Unity, which calls it
            // on the object's enabled scripts.
            if (value && !was) { Call("OnEnable"); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Adding a component runs no Awake or OnEnable in this stub, while Unity runs them at
            // once on an active object; Engine.Load calls them after the scene is built instead.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName) { Send(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { Send(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { Send(methodName, null, options); }

        // Calls the method of that name on each component; inactive objects receive nothing.
        void Send(string methodName, object value, SendMessageOptions options)
        {
            bool received = activeSelf && Call(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // Runs a method on every component that has it and logs what it throws, as Unity does.
        internal bool Call(string methodName, object value = null)
        {
            bool found = false;
            foreach (var component in components.ToList())
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null) { continue; }
                found = true;
                try
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError(e.InnerException);
                }
            }
            return found;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.SendMessage(methodName, options);
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            // The method runs on every component of the object that has it, unlike Unity, where
            // Invoke calls only this script's method.
            Engine.Schedule(time, () => gameObject.Call(methodName));
        }

        // Runs the routine up to its first yield; a WaitForSeconds resumes it on scaled time, anything
        // else at the next frame's end.
        public void StartCoroutine(IEnumerator routine)
        {
            if (!routine.MoveNext()) { return; }
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            Engine.Schedule(wait, () => StartCoroutine(routine));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Camera : Component
    {
        public static Camera main
        {
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }
    }
}
