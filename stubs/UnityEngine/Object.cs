// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): objects live in Engine's scene list, keep their components and tags,
// and a destroyed object compares equal to null, as in Unity. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Mimics Unity's object model over a scene list. Each new GameObject adds itself to
	/// Engine.objects and takes a Transform as its first component, which its transform property
	/// reads. Instantiate copies a hierarchy through CloneInto, which records every
	/// original-to-copy object and component in one map. Only after that does RemapFields rewrite
	/// copied fields and Object arrays that point into the original.
	/// </summary>
	public class Object
	{
		public string name = "";
		internal bool destroyed;
		internal bool persistent;

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool la = Alive(a), lb = Alive(b);
			if (!la || !lb) return la == lb;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		// at the end of this frame, or once t seconds of game time have passed
		public static void Destroy(Object obj, float t)
		{
			if (!Alive(obj)) return;
			Engine.destroyQueue.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			if (go != null) go.persistent = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			var map = new Dictionary<object, object>();
			GameObject clone = source.CloneInto(map, null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var pair in map)
				if (pair.Value is Component) RemapFields((Component)pair.Value, map);
			return (Object)map[original];
		}

		// references to the original's own objects point at the clone's, as Unity does
		static void RemapFields(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v == null) continue;
					if (v is Object && map.ContainsKey(v)) f.SetValue(c, map[v]);
					else if (v is Object[])
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) != null && map.ContainsKey(a.GetValue(i))) a.SetValue(map[a.GetValue(i)], i);
						f.SetValue(c, a);
					}
				}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		bool bActive = true;

		public GameObject() : this("GameObject") { }
		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }

		public bool active
		{
			get { return bActive && !destroyed; }
			set
			{
				if (bActive && !value) Engine.Note("deactivated " + name);
				bActive = value;
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObjectRef = this;
			// The name is copied once here, so renaming the object later leaves its components'
			// names unchanged, unlike Unity, where a component's name is its object's name.
			c.name = name;
			components.Add(c);
			return c;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == type) return c;
			return null;
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		// the first active object with the tag, or null
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects)
				if (go.active && go.tag == tag) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(go => go.active && go.tag == tag).ToArray();
		}

		internal GameObject CloneInto(Dictionary<object, object> map, Transform parent)
		{
			GameObject clone = new GameObject(name);
			clone.tag = tag;
			clone.bActive = bActive;
			clone.components.Clear();
			map[this] = clone;
			foreach (Component c in components)
			{
				Component copy = c.Copy();
				copy.gameObjectRef = clone;
				clone.components.Add(copy);
				map[c] = copy;
			}
			clone.transform.children = new List<Transform>();
			clone.transform.parentRef = null;
			if (parent != null) clone.transform.parent = parent;
			foreach (Transform child in transform.children.ToArray())
			{
				GameObject childClone = child.gameObject.CloneInto(map, clone.transform);
				childClone.transform.localPosition = child.localPosition;
			}
			return clone;
		}
	}

	public class Component : Object
	{
		internal GameObject gameObjectRef;

		public GameObject gameObject { get { return gameObjectRef; } }
		public Transform transform { get { return gameObjectRef.transform; } }
		public string tag { get { return gameObjectRef.tag; } set { gameObjectRef.tag = value; } }
		public Renderer renderer { get { return gameObjectRef.renderer; } }
		public Collider collider { get { return gameObjectRef.collider; } }
		public Rigidbody rigidbody { get { return gameObjectRef.rigidbody; } }
		public AudioSource audio { get { return gameObjectRef.audio; } }
		public Camera camera { get { return gameObjectRef.camera; } }
		public ParticleEmitter particleEmitter { get { return gameObjectRef.particleEmitter; } }

		public Component GetComponent(string type) { return gameObjectRef.GetComponent(type); }
		public Component GetComponent(Type type) { return gameObjectRef.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObjectRef.GetComponent<T>(); }

		internal virtual Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			c.destroyed = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) { Engine.Note("print " + message); }

		internal override Component Copy()
		{
			MonoBehaviour c = (MonoBehaviour)base.Copy();
			c.started = false;
			return c;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentRef;
		internal List<Transform> children = new List<Transform>();
		Vector3 vLocal;

		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// children follow their parent's position
		public Vector3 position
		{
			// Only the parent's position is added here, unlike Unity, where a child also turns and
			// scales with its parent. The parent's rotation and localScale are ignored, and
			// rotation stays a separate world value.
			get { return parentRef != null ? parentRef.position + vLocal : vLocal; }
			set { vLocal = parentRef != null ? value - parentRef.position : value; }
		}
		public Vector3 localPosition { get { return vLocal; } set { vLocal = value; } }

		public Transform parent
		{
			get { return parentRef; }
			set
			{
				Vector3 world = position;
				if (parentRef != null) parentRef.children.Remove(this);
				parentRef = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// along the object's own axes, as Unity's default
		public void Translate(Vector3 v) { position = position + rotation * v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		// euler degrees about the object's own axes, z then x then y as in Unity
		public void Rotate(Vector3 euler)
		{
			rotation = rotation * Quaternion.Euler(euler.x, euler.y, euler.z);
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
