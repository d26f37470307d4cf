// Stand-in for Unity's engine (UnityEngine): objects, components, game objects and transforms.
// Unity is not rebuilt; this plain replacement lets the game's scripts run under the console start.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name = "";
        internal bool destroyed;

        // A destroyed object compares equal to null and converts to false, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original);
        public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);
        /// <summary>
        /// Here any object marks its whole hierarchy's root as kept, while Unity's
        /// DontDestroyOnLoad only works on root GameObjects or components on them; anything that is
        /// neither a GameObject nor a Component throws InvalidCastException on the cast.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) => ((obj as GameObject) ?? ((Component)obj).gameObject).transform.root.gameObject.keep = true;
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.ActiveObjects())
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        internal Object Copy() => (Object)MemberwiseClone();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string t) => gameObject.tag == t;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy) Engine.Call(m, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        /// <summary>
        /// Returns nothing here, while Unity's StartCoroutine returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void Invoke(string methodName, float time) => Engine.After(time, this, () => Engine.Call(this, methodName));
        public static void print(object message) => Debug.Log(message);
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag, and FindGameObjectWithTag gives null for one that was
        /// never defined; Unity throws for a tag that is not defined.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        internal List<Component> components = new List<Component>();
        internal bool keep, prefab;

        /// <summary>A new object is a root of the running scene, active, until it is parented or made a prefab.</summary>
        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            Engine.roots.Add(this);
        }

        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent is null ? !prefab : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value || destroyed) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Engine.Activation(this, !was);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this, name = name };
            components.Add(c);
            if (c is MonoBehaviour m && activeInHierarchy && !Engine.building) Engine.Enable(m);
            return c;
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (!Engine.Message(this, methodName, value)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.ActiveObjects())
                if (go.tag == tag) return go;
            return null;
        }
    }

    public sealed class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent => parentTransform;
        public Transform root => parentTransform is null ? this : parentTransform.root;

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            if (parentTransform is null) Engine.roots.Remove(gameObject); else parentTransform.children.Remove(this);
            parentTransform = p;
            if (p is null) Engine.roots.Add(gameObject); else p.children.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
            if (was != gameObject.activeInHierarchy) Engine.Activation(gameObject, !was);
        }

        /// <summary>Moves in the object's own axes.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double yaw = Math.Atan2(d.x, d.z), pitch = Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
            rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
        }
    }
}
