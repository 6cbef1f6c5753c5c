// Stand-in for the Unity engine's GameObject: active state, components, SendMessage and Find.
// A placeholder (a blank prefab, its clones, a root the host placed for an unshipped scene) grows
// the engine components the code asks it for.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool placeholder;
		internal bool isAsset;
		internal bool keepOnLoad;
		Transform transformValue;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool register)
		{
			this.name = name;
			// Every object gets a RectTransform in this stub. Unity gives a plain Transform unless
			// the object is created as UI.
			transformValue = new RectTransform();
			transformValue.gameObject = this;
			components.Add(transformValue);
			if (register) Runtime.AddRoot(this);
		}

		public Transform transform { get { return transformValue; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted in this stub. Unity throws when the tag is not defined in the
		/// project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || isAsset) return false;
				for (Transform t = transformValue; t != null; t = t.parent)
					if (!t.gameObject.activeSelfValue) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (!was && activeInHierarchy) Runtime.Activate(this);
			else if (was && !activeInHierarchy) Runtime.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			var c = (Component)Activator.CreateInstance(componentType, true);
			c.gameObject = this;
			components.Add(c);
			Runtime.InitFields(c);
			if (activeInHierarchy) Runtime.Awaken(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			if (placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !isAsset
				&& type.Assembly == typeof(GameObject).Assembly)
				return AddComponent(type);
			return null;
		}

		// The engine's own look-up that never grows a placeholder.
		internal T Peek<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return null;
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in components)
				if (c is T t && !c.destroyed) list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			foreach (GameObject go in Runtime.Walk(this))
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || c.destroyed) continue;
				MethodInfo m = Runtime.FindMessage(c.GetType(), methodName, value);
				if (m == null) continue;
				received = true;
				object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
				Runtime.Call(() => m.Invoke(c, args));
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// "A/B" is looked up from the scene roots; a single name anywhere among active objects.
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject root in Runtime.Roots())
			{
				if (!root.activeInHierarchy) continue;
				if (root.name == parts[0])
				{
					Transform found = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
					if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
				}
			}
			if (parts.Length == 1 && !name.StartsWith("/"))
				foreach (GameObject root in Runtime.Roots())
					foreach (GameObject go in Runtime.Walk(root))
						if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}
}
