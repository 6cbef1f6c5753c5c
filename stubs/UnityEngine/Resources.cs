// Stand-in for the Unity engine's Resources and asset types. A file shipped under Resources/ next to
// the program loads as a TextAsset (extension dropped, as Unity does); anything else is a blank
// placeholder of the asked type named after the last path segment, and a prefab is a blank
// placeholder object that grows what the code looks up on it and carries the scripts that the
// shipped list PrefabScripts.txt names for its path (its root's scripts, as the prefab holds them).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		static Resources() { Runtime.resetters.Add(() => cache.Clear()); }

		// Not a Unity name: where the shipped files are.
		public static string Root { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = systemTypeInstance.FullName + ":" + path;
			if (cache.TryGetValue(key, out Object found) && found) return found;
			Object asset = null;
			string file = FindFile(path);
			if (file != null && systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
				asset = new TextAsset(File.ReadAllBytes(file));
			else if (systemTypeInstance == typeof(GameObject) || systemTypeInstance == typeof(Object))
			{
				var prefab = new GameObject(Path.GetFileName(path), false) { placeholder = true, isAsset = true };
				foreach (string script in PrefabScripts(path)) prefab.AddComponent(ScriptType(script));
				asset = prefab;
			}
			else if (typeof(Object).IsAssignableFrom(systemTypeInstance) && !typeof(Component).IsAssignableFrom(systemTypeInstance) && !systemTypeInstance.IsAbstract)
				asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
			if (asset == null) return null;
			asset.name = Path.GetFileName(path);
			cache[key] = asset;
			return asset;
		}

		// The script names on the line of PrefabScripts.txt that starts with the prefab's path.
		static IEnumerable<string> PrefabScripts(string path)
		{
			foreach (string line in File.ReadAllLines(Path.Combine(Root, "PrefabScripts.txt")))
			{
				string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0 || words[0] != path) continue;
				for (int i = 1; i < words.Length; i++) yield return words[i];
			}
		}

		static Type ScriptType(string name)
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(name);
				if (type != null) return type;
			}
			throw new TypeLoadException("PrefabScripts.txt names a script that no assembly holds: " + name);
		}

		static string FindFile(string path)
		{
			string full = Path.Combine(Root, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			foreach (string f in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
				if (Path.GetFileNameWithoutExtension(f) == Path.GetFileName(full)) return f;
			return null;
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset() : this(new byte[0]) { }
		internal TextAsset(byte[] data) { this.data = data; }
		public string text { get { return new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF'); } }
		public byte[] bytes { get { return data; } }
	}

	public class Texture : Object { }

	public class RenderTexture : Texture { }

	public class Sprite : Object { }

	public class Material : Object { }

	public class AudioClip : Object { }

	public class GUISkin : Object { }

	public struct CharacterInfo
	{
		public int index;
		public Rect uv;
		public Rect vert;
		public float width;
	}

	public class Font : Object
	{
		public CharacterInfo[] characterInfo { get; set; } = new CharacterInfo[0];
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}
}
