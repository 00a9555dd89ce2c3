// Stand-in for the Unity engine, written for this project: objects, components and transforms, only
// as far as the scripts, the example and the tests use them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool destroyed => false;

        /** Destroys a game object and its children at the end of the frame, once t seconds have passed. */
        public static void Destroy(Object obj, float t = 0)
        {
            // Only GameObjects are handled; Unity's Destroy also removes a component or an asset.
            if (obj is GameObject gameObject)
            {
                Engine.toDestroy[gameObject] = Time.time + t;
            }
        }

        /// <summary>
        /// Casts to GameObject, so a component throws here; Unity accepts a component and keeps its
        /// GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        /** A destroyed object equals null, as in Unity. */
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool isDestroyed;
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal override bool destroyed => isDestroyed;

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // A script's Awake waits for the next Engine.Frame; Unity calls Awake inside
            // AddComponent when the object is active.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script)
            {
                Engine.pending.Add(script);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(o => o.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        internal override bool destroyed => gameObject.isDestroyed;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Transform : Component
    {
        private Vector3 localPosition;
        private Transform parentTransform;

        /** The world position: a child keeps its offset from its parent. */
        public Vector3 position
        {
            // A parent adds only its position; the rotation and scale that Unity applies do not
            // exist here.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform = value;
                position = world;
            }
        }
    }

    public class MonoBehaviour : Component
    {
        /** Runs the routine at once up to its first yield; the engine resumes it when its wait is over. */
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Coroutine coroutine = new Engine.Coroutine { owner = this, body = routine };
            if (coroutine.Step())
            {
                Engine.coroutines.Add(coroutine);
            }
        }

        public void StopAllCoroutines()
        {
            Engine.coroutines.RemoveAll(c => c.owner == this);
        }
    }
}
