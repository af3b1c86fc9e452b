// Stand-in for the Unity engine: not Unity, only the parts of UnityEngine, UnityEngine.UI and
// UnityEngine.SceneManagement that the game's scripts and the console host in example/ call.
// The scene is a list of GameObjects; the host sends the scripts their messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        // Copies the original's GameObject, its components (field values kept) and its children into the scene.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = ((Component)(Object)original).gameObject;
            if (source.destroyed)
                throw new System.ArgumentException("The object to instantiate has been destroyed.");
            var copy = Copy(source, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy.GetComponent<T>();
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            if (parent != null)
                copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            foreach (var component in original.GetComponents<Component>().Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (var child in original.transform.children)
                Copy(child.gameObject, copy.transform);
            return copy;
        }

        // Takes the object and its children out of the scene for good.
        public static void Destroy(GameObject obj)
        {
            // Unlike Unity, which destroys an object only after the current frame's updates, this
            // removes it at once, so later calls in the same frame no longer find it.
            obj.destroyed = true;
            GameObject.sceneObjects.Remove(obj);
            foreach (var child in obj.transform.children)
                Destroy(child.gameObject);
        }
    }

    public class GameObject : Object
    {
        public static readonly List<GameObject> sceneObjects = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        public string name, tag = "Untagged";
        internal bool destroyed;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            sceneObjects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && sceneObjects.Contains(this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        public static GameObject Find(string name) => sceneObjects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        public static GameObject FindWithTag(string tag) => sceneObjects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.destroyed ? throw new System.InvalidOperationException("The object has been destroyed.") : gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour { }
    public class Collider2D : Behaviour { }

    // A child keeps its place relative to its parent; rotation is the object's own.
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform = value; value.children.Add(this); }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value + parent.position * -1;
        }

        /// <summary>
        /// Adds the translation without turning it by the object's rotation. Unity's default
        /// Space.Self moves along the object's rotated axes.
        /// </summary>
        public void Translate(Vector3 translation) => localPosition = localPosition + translation;
        public void Rotate(Vector3 eulers) => rotation = Quaternion.Euler(rotation.eulerAngles + eulers);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));
        /// <summary>
        /// Angles are kept as given, so a tilt of -19 reads back as -19, whereas Unity reports it
        /// within 0 to 360, as 341.
        /// </summary>
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 seconds, unlike Unity, where it is the real time since the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Set by the host: builds the named scene's objects.
        public static System.Action<string> build;

        public static void LoadScene(string sceneName)
        {
            // Unlike Unity, which finishes loading in the next frame, this clears the old scene
            // and builds the new one at once.
            GameObject.sceneObjects.Clear();
            build(sceneName);
        }
    }
}
