// Stand-in for the Unity engine, a host these machines lack: only the members that the game's
// scripts, the example and the tests call. Time.RunFrame plays the engine's frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661 // Equals stays by reference, as in Unity.

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;
        public string name;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            if (a is null || b is null)
            {
                return (a is null || a._destroyed) && (b is null || b._destroyed);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        // Destroying a game object destroys its components and its children too.
        public static void Destroy(Object obj)
        {
            // This stub marks the object destroyed at once, so it equals null straight away; Unity
            // waits until the current frame's updates are over.
            obj._destroyed = true;
            if (obj is GameObject gameObject)
            {
                gameObject._components.ForEach(Destroy);
                gameObject.transform._children.ForEach(child => Destroy(child.gameObject));
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> _all = new List<GameObject>();
        internal readonly List<Component> _components = new List<Component>();
        bool _active = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            _all.Add(this);
            AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
        }

        public Transform transform => (Transform)_components[0];
        public bool activeSelf => _active;
        internal bool activeInHierarchy => _active && (transform._parent == null || transform._parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Activating an object in this stub only sets the flag, and Awake and Start wait for
            // the next RunFrame. Unity runs Awake when an object first becomes active.
            _active = value;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // Awake runs at once on an active object, else when the object first runs a frame.
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            _components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
            {
                behaviour.Awaken();
            }
            return component;
        }

        public T GetComponent<T>() => _components.Where(c => !c._destroyed).OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => _all.FirstOrDefault(g => !g._destroyed && g.activeInHierarchy && g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // Searches this object, then its children depth first.
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !gameObject.activeInHierarchy)
            {
                return default;
            }
            T found = GetComponent<T>();
            return found != null ? found : transform._children.Where(c => !c._destroyed)
                .Select(c => c.GetComponentInChildren<T>(includeInactive)).FirstOrDefault(c => c != null);
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        bool _awoken;
        internal bool _started;

        internal bool running => !_destroyed && gameObject.activeInHierarchy;

        internal void Awaken()
        {
            if (!_awoken)
            {
                _awoken = true;
                Call("Awake");
            }
        }

        // Calls the script's own Awake, Start or Update, public or not, as the engine does.
        internal void Call(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> _children = new List<Transform>();
        internal Transform _parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        // The world position through the parents' positions; rotation and scale are left out.
        public Vector3 position => _parent == null ? localPosition : _parent.position + localPosition;

        // Keeps the local values, as SetParent (parent, false) does.
        public void SetParent(Transform parent)
        {
            _parent?._children.Remove(this);
            _parent = parent;
            parent?._children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0f, 0f);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

        public override string ToString() => $"({x}, {y})";
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 one => new Vector3(1f, 1f, 1f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main => GameObject._all.Where(g => !g._destroyed && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // An orthographic camera looking along z from its transform's position.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            float height = 2f * orthographicSize;
            float width = height * Screen.width / Screen.height;
            return new Vector3((position.x - eye.x) / width + 0.5f, (position.y - eye.y) / height + 0.5f, position.z - eye.z);
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1136;
        public static int height { get; private set; } = 640;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The new size holds at once for everything that reads Screen afterwards; in Unity the
            // change only happens once the current frame is finished.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Random
    {
        static readonly System.Random _random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => _random.Next(minInclusive, maxExclusive);
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }

        // Stand-in only: runs one frame as the engine does: Awake and Start where they are due,
        // then Update on every behaviour of an active, live object.
        public static void RunFrame(float frameTime)
        {
            deltaTime = frameTime;
            GameObject._all.RemoveAll(g => g._destroyed);
            List<MonoBehaviour> behaviours = GameObject._all.SelectMany(g => g._components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b._started && b.running))
            {
                behaviour.Awaken();
                behaviour._started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b._started && b.running))
            {
                behaviour.Call("Update");
            }
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        internal TextAsset(string text)
        {
            this.text = text;
        }
    }

    public static class Resources
    {
        // Reads Resources/<path>.txt beside the program; null when there is none.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            // Only TextAsset comes back from this stub; any other T gives null, since the as cast
            // fails. Unity loads assets of other types too.
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class CanvasScaler : MonoBehaviour
    {
        public float matchWidthOrHeight;
    }
}
