// Stand-in for the Unity engine (it cannot be had here): objects in a scene, their components and
// the messages the host sends them. Only what the scripts call, plus the Host driver.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>A Component is removed from its object; a GameObject leaves the scene.</summary>
        public static void Destroy(Object o)
        {
            if (!o) return;
            // Takes effect at once here, so the object tests false straight away; Unity destroys
            // at the end of the current frame.
            o.destroyed = true;
            if (o is Component c)
                c.gameObject.components.Remove(c);
            else if (o is GameObject go)
            {
                Host.scene.Remove(go);
                go.transform.parent = null;
                foreach (Transform child in go.transform.children.ToArray())
                    Destroy(child.gameObject);
                foreach (Component part in go.components)
                    part.destroyed = true;
            }
        }

        public static void DestroyImmediate(Object o) => Destroy(o);

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Host.scene)
                if (go.activeInHierarchy && go.GetComponent<T>() is T found)
                    return found;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string tag = "Untagged";
        public HideFlags hideFlags;
        public Transform transform { get; }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.scene.Add(this);
            foreach (Type type in types)
                AddComponent(type);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool wasRunning = activeInHierarchy;
            // Turning an object back on calls no OnEnable here, unlike Unity; scripts that were
            // never awoken get Awake on the next Host.Step instead.
            active = value;
            if (wasRunning && !activeInHierarchy)
                Disable(this);
        }

        static void Disable(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken)
                    Host.Call(mb, "OnDisable");
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    Disable(child.gameObject);
        }

        public bool CompareTag(string value) => tag == value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        /// <summary>Calls the method of that name, public or not, on every script of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && Host.Find(mb.GetType(), methodName) != null)
                {
                    Host.Call(mb, methodName, value);
                    received = true;
                }
            if (!received)
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.scene.FindAll(go => go.activeInHierarchy && go.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string value) => gameObject.CompareTag(value);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here: changing it calls neither OnEnable nor OnDisable, unlike Unity's
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.timers.Add(new Host.Timer { owner = this, name = methodName, due = Host.now + time, rate = repeatRate });

        public void CancelInvoke() => Host.timers.RemoveAll(t => t.owner == this);

        public void CancelInvoke(string methodName) => Host.timers.RemoveAll(t => t.owner == this && t.name == methodName);

        /// <summary>Runs to the first yield at once; the host resumes it on later frames.</summary>
        public void StartCoroutine(string methodName) =>
            Host.Resume(new Host.Routine { owner = this, steps = (System.Collections.IEnumerator)Host.Call(this, methodName) });
    }
}
