// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), written from
// what this game's scripts call: objects, components and their lifecycle calls, coroutines, Invoke,
// PlayerPrefs kept in memory. There is no renderer. Host.RunFrame is the host's part: it runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed, kept;

        // Copies the object, its components and children; references inside the copy point at the copies.
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = original.Copy(map);
            foreach (var part in map.Values.OfType<Component>())
                for (var type = part.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(part, Remap(field.GetValue(part), map));
            copy.name += "(Clone)";
            Host.Refresh(copy);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object found)
                return map.TryGetValue(found, out var copy) ? copy : found;
            if (value is not Object[] array)
                return value;
            var copies = (Object[])array.Clone();
            for (int i = 0; i < array.Length; i++)
                copies[i] = (Object)Remap(array[i], map);
            return copies;
        }

        /// <summary>
        /// Takes effect at once: a GameObject leaves the hierarchy and its behaviours get OnDisable
        /// inside this call, and OnDestroy is never sent. Unity delays destruction until after the
        /// current Update loop and calls OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                gameObject.transform.Attach(null);
                Host.roots.Remove(gameObject);
                Host.Refresh(gameObject);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                (component as MonoBehaviour)?.Sync();
            }
        }

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        public static Object FindObjectOfType(Type type) =>
            Host.Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
    }

    public class GameObject : Object
    {
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.roots.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Host.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Host.Refresh(this);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localScale = transform.localScale;
            foreach (var component in components)
                copy.components.Add((Component)(map[component] = component.Clone(copy)));
            foreach (var child in transform.children)
                child.gameObject.Copy(map).transform.Attach(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Clone(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// worldPositionStays is ignored, so the child keeps its localScale either way; Unity,
        /// given true, adjusts local position, rotation and scale to keep the world ones.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Attach(parent);
            Host.Refresh(gameObject);
        }

        internal void Attach(Transform newParent)
        {
            if (parent != null) parent.children.Remove(this); else Host.roots.Remove(gameObject);
            parent = newParent;
            if (parent != null) parent.children.Add(this); else Host.roots.Add(gameObject);
        }

        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, isEnabled, started;
        List<Pending> invokes = new List<Pending>();

        class Pending
        {
            public string method;
            public float left;
        }

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            coroutine.Step();
            return coroutine;
        }

        public void StopAllCoroutines() => Host.coroutines.RemoveAll(c => c.owner == this);

        public void Invoke(string methodName, float time) => invokes.Add(new Pending { method = methodName, left = time });
        public void CancelInvoke(string methodName) => invokes.RemoveAll(p => p.method == methodName);

        internal void RunInvokes(float deltaTime)
        {
            foreach (var pending in invokes.ToList())
                if ((pending.left -= deltaTime) <= 1e-4f)
                {
                    invokes.Remove(pending);
                    Host.Call(this, pending.method);
                }
        }

        // Awake then OnEnable once the object is live and active, OnDisable when it stops being so.
        internal void Sync()
        {
            if (!destroyed && gameObject.activeInHierarchy && !isEnabled)
            {
                if (!awoken)
                {
                    awoken = true;
                    Host.Call(this, "Awake");
                    if (destroyed || !gameObject.activeInHierarchy) return;
                }
                isEnabled = true;
                Host.Call(this, "OnEnable");
            }
            else if ((destroyed || !gameObject.activeInHierarchy) && isEnabled)
            {
                isEnabled = false;
                StopAllCoroutines();
                Host.Call(this, "OnDisable");
            }
        }

        internal override Component Clone(GameObject owner)
        {
            var copy = (MonoBehaviour)base.Clone(owner);
            copy.awoken = copy.isEnabled = copy.started = false;
            copy.invokes = new List<Pending>();
            return copy;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool atEndOfFrame;

        internal void Step()
        {
            if (!routine.MoveNext()) return;
            // Any yielded value other than WaitForEndOfFrame resumes the routine at the next
            // frame, including a nested coroutine or IEnumerator, which Unity waits to finish.
            atEndOfFrame = routine.Current is WaitForEndOfFrame;
            Host.coroutines.Add(this);
        }
    }

    public class WaitForEndOfFrame { }

    // The host's part: the engine's frame loop, which example/ and the tests run.
    public static class Host
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Action> nextFrame = new List<Action>();
        // The host's part: the device has no connection, so the ad networks have no ads to show.
        public static bool offline;

        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            foreach (var action in nextFrame.ToList())
            {
                nextFrame.Remove(action);
                action();
            }
            var behaviours = Objects().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => b.isEnabled && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.isEnabled && b.started))
                Call(behaviour, "Update");
            foreach (var behaviour in behaviours.Where(b => !b.destroyed))
                behaviour.RunInvokes(Time.deltaTime);
            Resume(false);
            Resume(true);
        }

        // What an outside service finishes in the background is reported at the next frame.
        internal static void Later(Action action) => nextFrame.Add(action);

        static void Resume(bool atEndOfFrame)
        {
            foreach (var coroutine in coroutines.Where(c => c.atEndOfFrame == atEndOfFrame).ToList())
                if (coroutines.Remove(coroutine))
                    coroutine.Step();
        }

        internal static IEnumerable<GameObject> Objects() => roots.ToList().SelectMany(Tree);

        static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.ToList().SelectMany(t => Tree(t.gameObject)));

        internal static void Refresh(GameObject root)
        {
            foreach (var behaviour in Tree(root).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                behaviour.Sync();
        }

        // Unity finds its messages by name, whatever their access.
        internal static void Call(object target, string method)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (found != null)
                {
                    // The return value is dropped, so a Start declared as IEnumerator never runs
                    // its body here; Unity runs such a Start as a coroutine.
                    found.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory for one run only; Unity saves PlayerPrefs to disk, so they survive a
        /// restart.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static string GetString(string key) => values.TryGetValue(key, out var value) ? value as string ?? "" : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var value) && value is int number ? number : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Mathf
    {
        public static float MoveTowards(float current, float target, float maxDelta) =>
            Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280x720; Unity reports the actual screen or window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Application
    {
        /// <summary>
        /// Always "Game"; Unity returns the product name from the player settings.
        /// </summary>
        public static string productName => "Game";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum TextureFormat { RGB24 }

    // A blank image: there is no renderer to read pixels from.
    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { texture = texture };
    }

    public class HideInInspector : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class TextAreaAttribute : Attribute { }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite, overrideSprite;
        public Color color = Color.white;
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Slider : Component
    {
        float max = 1, current;
        public float maxValue { get => max; set { max = value; this.value = current; } }
        public float value { get => current; set => current = Math.Clamp(value, 0, max); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            // Destroys the current roots at once and builds nothing for the named scene, so the
            // caller must build its content; Unity switches scenes in the next frame and builds
            // the scene from its saved data.
            foreach (var root in Host.roots.Where(r => !r.kept).ToList())
                Object.Destroy(root);
            Debug.Log("Scene loaded: " + sceneName);
        }
    }
}
