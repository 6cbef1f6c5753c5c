// Not a Unity name: the stand-in's own host API, for the start (run/) and the tests.
// Tick runs one frame of 1/30 s, Run a number of seconds, Reset destroys everything and clears
// PlayerPrefs and time, Click touches an object (a pointer click through ExecuteEvents).
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class EngineHost
	{
		// Exceptions that the engine caught and logged, as Unity's console would show them.
		public static readonly List<Exception> Exceptions = new List<Exception>();

		public static void Tick() { Runtime.Tick(); }

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / Runtime.FrameTime - 1e-3);
			for (int i = 0; i < frames; i++) Runtime.Tick();
		}

		public static void Reset()
		{
			Runtime.Reset();
			PlayerPrefs.DeleteAll();
			Exceptions.Clear();
		}

		public static bool Click(GameObject target)
		{
			if (target == null || !target.activeInHierarchy) return false;
			var data = new PointerEventData(EventSystem.current) { position = Input.mousePosition };
			bool handled = ExecuteEvents.Execute(target, data, ExecuteEvents.pointerClickHandler);
			Input.touched = true;
			Runtime.Tick();
			Input.touched = false;
			return handled;
		}

		// Places a scene object at path ("Canvas_ui/Root"), as the unshipped scene would hold it: a
		// blank placeholder that grows what the code looks up, with the given scripts added.
		public static GameObject Place(string path, params Type[] components)
		{
			string[] parts = path.Split('/');
			GameObject root = null;
			foreach (GameObject r in Runtime.Roots())
				if (r.name == parts[0]) { root = r; break; }
			if (root == null) root = new GameObject(parts[0]) { placeholder = true };
			GameObject go = parts.Length == 1 ? root : root.transform.Find(string.Join("/", parts, 1, parts.Length - 1)).gameObject;
			foreach (Type type in components) go.AddComponent(type);
			return go;
		}

		// The object at path from the scene roots, without growing anything; null when missing.
		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			foreach (GameObject root in Runtime.Roots())
			{
				if (root.name != parts[0]) continue;
				Transform t = root.transform;
				for (int i = 1; i < parts.Length && t != null; i++)
					t = t.children.Find(c => c.name == parts[i] && !c.destroyed);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		// The active objects under the scene roots, one per line, with the text each one shows.
		public static IEnumerable<string> Tree()
		{
			foreach (GameObject root in Runtime.Roots())
				foreach (string line in Tree(root.transform, 0)) yield return line;
		}

		static IEnumerable<string> Tree(Transform t, int depth)
		{
			if (!t.gameObject.activeSelf) yield break;
			var text = t.gameObject.Peek<UI.Text>();
			yield return new string(' ', depth * 2) + t.name + (text != null && text.text.Length > 0 ? "  \"" + text.text + "\"" : "");
			foreach (Transform child in t.children.ToArray())
				foreach (string line in Tree(child, depth + 1)) yield return line;
		}
	}
}
