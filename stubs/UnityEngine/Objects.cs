// Stand-in for Unity's engine (UnityEngine), which cannot run here: the scene's objects, components and
// transforms, with only the members that the game's scripts and the player use.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Clones a GameObject with its children and components into the scene.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be cloned here; Unity also clones a component. The script
            // copies keep their awoken and started flags, so a clone of a script that has already
            // started gets no Awake or Start, unlike in Unity.
            GameObject clone = ((GameObject)(Object)original).Clone(null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return (T)(Object)clone;
        }

        /// <summary>
        /// A Component fails the cast here, where Unity removes that component. The object is also
        /// marked destroyed at once, while Unity destroys it after the current frame's updates.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = (GameObject)obj;
            go.destroyed = true;
            Runtime.roots.Remove(go);
            go.transform.parent?.children.Remove(go.transform);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        /// <summary>A new object goes into the scene at its root, as in Unity.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Runtime.roots.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && !destroyed
            && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : Runtime.roots.Contains(this));

        /// <summary>
        /// Only the flag changes here. Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        /// <summary>Only objects that are active with all their parents are found.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Runtime.Active())
            {
                if (go.name == name)
                {
                    return go;
                }
            }
            return null;
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name) { activeSelf = activeSelf };
            if (parent != null)
            {
                copy.transform.parent = parent;
            }
            copy.transform.localPosition = transform.localPosition;
            foreach (Component component in components)
            {
                if (!(component is Transform))
                {
                    Component clone = component.Copy();
                    clone.gameObject = copy;
                    copy.components.Add(clone);
                }
            }
            foreach (Transform child in transform)
            {
                child.gameObject.Clone(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        /// <summary>A component goes by its object's name.</summary>
        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>Its children in order under foreach; a position relative to its parent.</summary>
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion rotation;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                if (parentTransform == null)
                {
                    Runtime.roots.Remove(gameObject);
                }
                else
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                // A null parent throws here, where Unity moves the object back to the scene root.
                value.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Runtime.StartCoroutine(this, routine);

        public static void print(object message) => Debug.Log(message);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Quaternion
    {
    }

    public class Sprite : Object
    {
        /// <summary>The stand-in's own: the Resources path it was loaded from, so the screen can show it.</summary>
        public string path;
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>No sound device here: Play prints the clip that it plays.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => Debug.Log(gameObject.name + " plays " + clip?.name);
    }
}
