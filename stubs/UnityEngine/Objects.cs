// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, RectTransform). Not Unity: only what the game's scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal Object Copy() => (Object)MemberwiseClone();

        /// <summary>Clones a prefab or scene object into the scene at the given place.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = original.Clone();
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        /// <summary>Removes a scene object at the end of the frame; other objects (textures) hold nothing to free.</summary>
        public static void Destroy(Object obj)
        {
            // A component or other object that is not a GameObject is ignored here, unlike Unity,
            // which removes a destroyed component from its object at the end of the frame.
            if (obj is GameObject g)
            {
                Engine.doomed.Add(g);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object stands at the scene's root.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public bool activeInHierarchy =>
            activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>A Transform kind (RectTransform) takes the place of the object's transform.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform t)
            {
                t.position = transform.position;
                components[0] = transform = t;
            }
            else
            {
                components.Add(component);
            }
            return component;
        }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name) => Engine.All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.components.Clear();
            foreach (Component c in components)
            {
                Component cc = (Component)c.Copy();
                cc.gameObject = copy;
                if (cc is MonoBehaviour m)
                {
                    m.awoken = m.started = false;
                }
                if (cc is Transform t)
                {
                    t.parent = null;
                    t.children = new List<Transform>();
                    copy.transform = t;
                }
                copy.components.Add(cc);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone().transform.SetParent(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        /// <summary>Runs the routine to its first yield now; it goes on at the end of each frame.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public enum Space { World, Self }

    /// <summary>World position, carrying the children along, and a turn about z.</summary>
    public class Transform : Component
    {
        Vector3 place;
        public Quaternion rotation = Quaternion.identity;
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();

        public void SetParent(Transform newParent)
        {
            Engine.roots.Remove(gameObject);
            parent = newParent;
            // In this stub the object stays in its old parent's children and a null parent throws,
            // unlike Unity, where SetParent moves the transform out of its old parent and null
            // makes it a root.
            newParent.children.Add(this);
        }

        public Vector3 position
        {
            get => place;
            set
            {
                Vector3 shift = value - place;
                place = value;
                children.ForEach(child => child.position += shift);
            }
        }

        public Transform GetChild(int index) => children[index];

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);

        public void Translate(Vector3 translation, Space relativeTo) =>
            position += relativeTo == Space.World ? translation : rotation * translation;

        /// <summary>
        /// Only the z angle turns here and x and y are ignored, unlike Unity, which rotates about
        /// all three axes.
        /// </summary>
        public void Rotate(Vector3 eulers) => rotation = Quaternion.Euler(0, 0, rotation.angle + eulers.z);

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
