// Stand-in for the Unity engine's scene loading. Scene files are not shipped: a load unloads, at the
// end of the frame, every root not kept with DontDestroyOnLoad, makes the named scene the active one
// and raises sceneLoaded, on which the host places that scene's root objects.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static Scene active;

		static SceneManager()
		{
			Runtime.resetters.Add(() => { active = default(Scene); sceneLoaded = null; });
		}

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() { return active; }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var op = new AsyncOperation();
			Runtime.pendingScene = sceneName;
			Runtime.pendingOperation = op;
			return op;
		}

		internal static void Activate(string sceneName)
		{
			active = new Scene { name = sceneName };
			sceneLoaded?.Invoke(active, LoadSceneMode.Single);
		}
	}
}
