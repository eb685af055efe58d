// Stand-in for Unity's objects and components (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, Renderer, BoxCollider and the rest): only the members that the
// scripts and the host call. There is no renderer or sound device: colours, clips and sounds
// are kept and counted, so that the host can print them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        // False for null and for a destroyed object.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        // Clones the object with all its components and their fields, names the clone
        // "<name>(Clone)", and returns the clone's part of the same type as original.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.components.Clear();
            foreach (Component part in source.components)
            {
                Component copy = part.Copy();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            clone.transform.parent = null;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return original is GameObject ? clone : clone.components[source.components.IndexOf((Component)original)];
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object o) { Host.doomed.Add(o); }

        // The newest live match.
        public static Object FindObjectOfType(Type type)
        {
            List<Component> found = Host.Find(type);
            return found.Count == 0 ? null : found[found.Count - 1];
        }

        // An array of the asked type, oldest first.
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Component> found = Host.Find(type);
            Object[] array = (Object[])Array.CreateInstance(type, found.Count);
            for (int i = 0; i < array.Length; i++)
                array[i] = found[i];
            return array;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        // A new object joins the scene that is loaded.
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T AddComponent<T>() where T : Component, new()
        {
            T part = new T();
            part.gameObject = this;
            components.Add(part);
            return part;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component part in components)
                if (part is T)
                    return (T)part;
            return null;
        }

        // The object itself first, then its children.
        public T GetComponentInChildren<T>() where T : Component
        {
            T own = GetComponent<T>();
            if (own != null)
                return own;
            foreach (GameObject child in Host.objects.ToArray())
            {
                T found = child.transform.parent == transform ? child.GetComponentInChildren<T>() : null;
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
        public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
        public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        internal virtual Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        Transform _parent;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        // A new parent keeps the world position.
        public Transform parent
        {
            get { return _parent; }
            set { Vector3 kept = position; _parent = value; position = kept; }
        }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }
    }

    // Added by the host, as a scene would: the box that collisions are found with.
    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.localScale;
                return new Bounds(transform.position, new Vector3(size.x * scale.x, size.y * scale.y, size.z * scale.z));
            }
        }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        // The mesh is taken to fill the object's collider, or a unit cube where it has none.
        public Bounds bounds
        {
            get
            {
                BoxCollider box = gameObject.GetComponent<BoxCollider>();
                return box != null ? box.bounds : new Bounds(transform.position, transform.localScale);
            }
        }

        internal override Component Copy()
        {
            Renderer copy = (Renderer)base.Copy();
            copy.material = new Material { color = material.color };
            return copy;
        }
    }

    public class TrailRenderer : Component
    {
        public float time;
    }

    public class ParticleSystem : Component { }

    public class Animation : Behaviour
    {
        // The clip played or queued last.
        public string lastClip;

        public void Play(string clip) { lastClip = clip; }
        public void PlayQueued(string clip) { lastClip = clip; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play() { AudioListener.Hear(this); }
        public void PlayOneShot(AudioClip clip) { AudioListener.Hear(this); }

        // Plays on an object of its own, which no script destroys.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { AudioListener.Hear(null); }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
        // How many sounds would have been heard: nothing is heard while pause is set, and a sound
        // whose source is destroyed in the frame it starts is cut off (the host takes it back).
        public static int heard;

        internal static void Hear(AudioSource source)
        {
            if (pause)
                return;
            heard++;
            if (source != null)
                Host.sounding.Add(source);
        }
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class GUITexture : Behaviour
    {
        public Color color;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }
}
