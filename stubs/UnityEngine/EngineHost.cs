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
			Runtime.Tick();
			return handled;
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
