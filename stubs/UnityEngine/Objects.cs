// Stand-in for the Unity engine's objects (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): the scene graph that the scripts live in, with
// Instantiate, Destroy and the lookups by name and tag.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, whose Object overrides == so that a destroyed object equals null, this stub
    /// keeps plain reference equality, so a destroyed object still tests non-null here.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
            return Instantiate(original, src.transform.position, src.transform.rotation);
        }

        // Copies the object with its children and components; references inside the copied tree
        // point at the copies.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(src, null, copies);
            foreach (Object o in copies.Values)
            {
                if (o is Component c && !(c is Transform))
                {
                    PointAtCopies(c, copies);
                }
            }
            copy.name = src.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            PlayerLoop.Wake(copy);
            return (T)copies[original];
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject go = new GameObject(src.name, src.tag, src.activeSelf);
            copies[src] = go;
            foreach (Component c in src.components)
            {
                Component clone = c.CloneFor(go);
                go.components.Add(clone);
                copies[c] = clone;
            }
            go.transform.parentTransform = parent;
            if (parent != null)
            {
                parent.children.Add(go.transform);
            }
            foreach (Transform child in src.transform.children)
            {
                Copy(child.gameObject, go.transform, copies);
            }
            return go;
        }

        static void PointAtCopies(Component c, Dictionary<Object, Object> copies)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                // Only fields holding an object or an array of objects are remapped to the copies;
                // a List of objects keeps pointing at the originals, whereas Unity also remaps
                // references inside serialized lists.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && copies.TryGetValue(o, out Object copy))
                    {
                        f.SetValue(c, copy);
                    }
                    else if (value is Object[] array)
                    {
                        Array fresh = (Array)array.Clone();
                        for (int i = 0; i < array.Length; i++)
                        {
                            if (array[i] != null && copies.TryGetValue(array[i], out Object item))
                            {
                                fresh.SetValue(item, i);
                            }
                        }
                        f.SetValue(c, fresh);
                    }
                }
            }
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        public static void Destroy(Object obj, float t)
        {
            PlayerLoop.destroys.Add((obj, Time.time + t));
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject go in GameObject.all)
            {
                if (go.activeInHierarchy)
                {
                    found.AddRange(go.GetComponents<T>());
                }
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;

        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when a tag is not defined in its tag
        /// list.
        /// </summary>
        public string tag = "Untagged";

        internal GameObject(string name, string tag, bool active)
        {
            this.name = name;
            this.tag = tag;
            this.active = active;
            all.Add(this);
        }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components) : this(name, "Untagged", true)
        {
            Type transformType = Array.Find(components, t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
            Component transform = (Component)Activator.CreateInstance(transformType);
            transform.gameObject = this;
            this.components.Add(transform);
            foreach (Type t in components)
            {
                if (t != transformType)
                {
                    AddComponent(t);
                }
            }
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value)
            {
                PlayerLoop.Wake(this);
            }
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            PlayerLoop.Wake(this);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // Finds subclasses too.
        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();
        }

        // A name, or a path such as "ficha3/OpcionDestino1"; active objects only.
        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in all)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                Transform t = go.transform;
                int i = path.Length - 1;
                while (i >= 0 && t != null && t.name == path[i])
                {
                    t = t.parent;
                    i--;
                }
                if (i < 0)
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here, whereas Unity throws.
            return all.FindAll(go => go.activeInHierarchy && go.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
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

        internal virtual Component CloneFor(GameObject go)
        {
            // MemberwiseClone copies every field, private ones included, and the copy shares any
            // list or other reference with the original. Unity instead rebuilds the copy from
            // serialized fields, giving new lists and default values for fields it does not
            // serialize.
            Component c = (Component)MemberwiseClone();
            c.gameObject = go;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;

        internal override Component CloneFor(GameObject go)
        {
            Behaviour b = (Behaviour)base.CloneFor(go);
            b.awoken = false;
            b.started = false;
            return b;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<(IEnumerator routine, float due)> coroutines = new List<(IEnumerator, float)>();

        // Runs to the first yield at once; the player loop resumes it.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Step(this, routine);
            return new Coroutine();
        }

        internal override Component CloneFor(GameObject go)
        {
            MonoBehaviour m = (MonoBehaviour)base.CloneFor(go);
            m.coroutines = new List<(IEnumerator, float)>();
            return m;
        }
    }

    public class Coroutine
    {
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        Quaternion local = Quaternion.identity;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Quaternion localRotation
        {
            get { return local; }
            set { local = value.normalized; }
        }

        // Keeps world position, rotation and scale, as the engine's does.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                Vector3 s = lossyScale;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
                localScale = Divide(s, value == null ? Vector3.one : value.lossyScale);
            }
        }

        public void SetParent(Transform p)
        {
            parent = p;
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? local : parentTransform.rotation * local; }
            set { localRotation = parentTransform == null ? value : parentTransform.rotation.inverse * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        internal Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 up { get { return rotation * Vector3.up; } }

        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 inParent = localPosition + local * Vector3.Scale(localScale, p);
            return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
        }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
            return Divide(local.inverse * (inParent - localPosition), localScale);
        }

        // Component by component; a zero scale gives zero.
        static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }

        // A child by name, or a path of names below this transform.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t?.children.Find(c => c.name == part);
            }
            return t;
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }

        internal override Component CloneFor(GameObject go)
        {
            Transform t = (Transform)base.CloneFor(go);
            t.children = new List<Transform>();
            t.parentTransform = null;
            return t;
        }
    }

    public class RectTransform : Transform
    {
    }
}
