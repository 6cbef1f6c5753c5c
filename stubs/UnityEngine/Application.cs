// Stand-in for the Unity engine's Application, Debug, Time, Input and their enums.
// The host may set the language, platform, reachability, data folder and mouse position; the frame
// of a touch (EngineHost.Click) sees the left button go down and up.
using System;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, Japanese, French, German, Korean, Russian }
	public enum RuntimePlatform { Android, OSXEditor }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static string dataPath;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.ChineseSimplified;
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate { get; set; } = -1;

		// A folder under the user's local data unless the host points it elsewhere.
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null)
					dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "GameStandIn");
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			set
			{
				dataPath = value;
				PlayerPrefs.Reload();
			}
		}

		// No browser here: the address is printed.
		public static void OpenURL(string url)
		{
			LastOpenedURL = url;
			Console.WriteLine("OpenURL: " + url);
		}

		// Not a Unity name: the last address OpenURL was given.
		public static string LastOpenedURL { get; private set; }

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
		}

		public static AsyncOperation LoadLevelAsync(string name) { return SceneManagement.SceneManager.LoadSceneAsync(name); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Time
	{
		public static float deltaTime { get { return Runtime.FrameTime; } }
		public static float time { get { return Runtime.time; } }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		internal static bool touched;
		public static bool GetMouseButtonDown(int button) { return button == 0 && touched; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && touched; }
	}
}
