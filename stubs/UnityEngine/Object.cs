// Stand-in for the Unity engine (not Unity's code): the object model the game's scripts use,
// with Unity's null rule, Instantiate, Destroy, SendMessage and the component lookups.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model: each new GameObject joins Engine.objects, components sit in
    /// their GameObject's list, transforms form the hierarchy used for activity, lookups and world
    /// poses, Instantiate deep-copies a tree with references remapped into the copy, and a
    /// destroyed object compares equal to null.
    /// </summary>
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed Object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        /// <summary>
        /// Unlike Unity, where a destroyed object's Equals(null) is true, Equals here compares
        /// references only, so only ==, != and the bool conversion see destruction.
        /// </summary>
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here, and a component throws InvalidCastException,
            // whereas Unity clones the component's whole GameObject and returns the matching
            // component.
            var copy = ((GameObject)original).Copy();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Awake(copy);
            return copy;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Engine.destroys.Add(obj);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Camera camera => GetComponent<Camera>();
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        internal bool activeInHierarchy => activeSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Awake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.Awake(this);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Components on inactive children are included here, while Unity's parameterless
        /// GetComponentsInChildren leaves inactive objects out.
        /// </summary>
        public T[] GetComponentsInChildren<T>() where T : Component =>
            transform.Tree().SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            Report(Engine.Send(this, methodName, value), methodName, options);

        public void SendMessageUpwards(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool found = false;
            for (var t = transform; t != null; t = t.parent) found |= Engine.Send(t.gameObject, methodName, null);
            Report(found, methodName, options);
        }

        static void Report(bool found, string methodName, SendMessageOptions options)
        {
            if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // Finds see active scene objects only; prefabs are not in the scene.
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        /// <summary>
        /// An unknown tag just finds nothing here, whereas Unity throws for a tag missing from its
        /// tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

        // Copies this object with its children and components; references inside the copy point at the copy.
        internal GameObject Copy()
        {
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(this, null, map);
            foreach (var c in map.Values.OfType<Component>())
                for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = f.GetValue(c);
                        if (value is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
                        else if (value is Object[] array)
                        {
                            var copied = (Object[])array.Clone();
                            for (int i = 0; i < copied.Length; i++)
                                if (copied[i] is not null && map.TryGetValue(copied[i], out mapped)) copied[i] = mapped;
                            f.SetValue(c, copied);
                        }
                    }
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(parent is null ? source.name + "(Clone)" : source.name) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            foreach (var c in source.components.Where(c => c is not Transform))
            {
                var copy = c.Copy();
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children.ToArray()) CopyTree(child.gameObject, go.transform, map);
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public AudioSource audio => GetComponent<AudioSource>();
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy;
    }

    public class Camera : Behaviour { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;

        // Keeps the world position and rotation, as Unity does.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }
        public Transform root => parentTransform is null ? this : parentTransform.root;
        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }
        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }
        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
        }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

        internal IEnumerable<Transform> Tree() => new[] { this }.Concat(children.ToArray().SelectMany(c => c.Tree()));
    }
}
