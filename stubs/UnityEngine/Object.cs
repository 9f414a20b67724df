/*
 * Stand-in for the Unity engine (not Unity itself): scene objects, their hierarchy, components and
 * active state, kept as plain state so the game's scripts run outside the editor.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// == is not overloaded here, so a destroyed object is not equal to null as it is in Unity.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;                    // Set by Destroy

        public static T FindObjectOfType<T>()
        {
            foreach (GameObject go in Engine.objects)
            {
                T found = go.GetComponent<T>();
                if (go.activeInHierarchy && found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Destruction takes effect at once in this stub; Unity destroys at the end of the current
        /// frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.destroyed = true;
                Engine.objects.Remove(go);
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
                foreach (Transform child in go.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
            }
            else
            {
                // Any Object other than a GameObject or Component, such as a Material, fails this
                // cast; Unity's Destroy accepts assets too.
                Component c = (Component)obj;
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
            {
                Engine.Activate(this);              // Awake and OnEnable as the object wakes
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        internal List<Transform> children = new List<Transform>();
        /// <summary>
        /// A plain field here: moving a parent leaves its children where they are, whereas in Unity
        /// a child's world position follows its parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 forward
        {
            get { return rotation * new Vector3(0, 0, 1); }
        }

        public void SetParent(Transform newParent)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = newParent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + (relativeTo == Space.World ? translation : rotation * translation);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                bool was = isEnabled;
                isEnabled = value;
                // Turning off sends no OnDisable in this stub, unlike Unity.
                if (!was && value && gameObject.activeInHierarchy)
                {
                    Engine.Message(this, "OnEnable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;                       // Awake has run
        internal bool started;                      // Start has run

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, time, () => Engine.Message(this, methodName));
        }

        public Coroutine StartCoroutine(string methodName)
        {
            Engine.Run(this, (System.Collections.IEnumerator)Engine.Message(this, methodName));
            return null;
        }
    }

    public class Coroutine
    {
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
