// The host's part for the tests: a fresh engine, an empty data folder and the game's static state
// cleared before each test. The engine is one per process, so tests run one at a time.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Directory.CreateDirectory(DataPath);
		Application.persistentDataPath = DataPath;
		EngineHost.Reset();
		// Singletons that outlive a scene keep a destroyed object after Reset, as they would in Unity.
		foreach (Type t in new[] { typeof(GetInstance<ADManager>), typeof(GetInstance<PayManager>), typeof(GetInstance<ZFB_WXPay>) })
			t.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		// PayManager.Start adds the products to these once per process, as Unity starts it once.
		PayManager.productPrice.Clear();
		PayManager.productBoby.Clear();
		PayManager.GoldS.Clear();
		PanelManager.isUiShow = false;
		GameManager.cur_level = 4;
		GameManager.cur_scene = 1;
		// The game's servers are never called: a test that needs one starts a loopback listener.
		GameManager.updataURL = GameManager.ADConfigURL = GameManager.MoreGameURL = "http://127.0.0.1:9/";
	}

	// A script on a close-up's placeholder, its fields set as the prefab holds them before it wakes.
	protected static T PlaceScript<T>(string path, Action<T> setUp) where T : Component
	{
		GameObject go = EngineHost.Place(path);
		go.SetActive(false);
		T script = go.AddComponent<T>();
		setUp(script);
		go.SetActive(true);
		return script;
	}

	// The object that a puzzle opens when it is solved, hidden until then.
	protected static GameObject PlaceDoor(baseGuizi puzzle)
	{
		GameObject door = puzzle.transform.Find("door").gameObject;
		door.SetActive(false);
		puzzle.完成后要打开的物体列表 = new[] { door };
		return door;
	}

	// A restart of the game: every object goes, and a new SQLManager reads the saved file.
	protected static void Restart()
	{
		EngineHost.Reset();
		typeof(SQLManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	public virtual void Dispose()
	{
		EngineHost.Reset();
		try { Directory.Delete(DataPath, true); } catch (IOException) { }
	}
}
