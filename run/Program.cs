// The start: the host's part that Unity plays. It places the first scene's root objects, lets
// GameManager start, and places the roots of each scene the game loads. Typed lines are the
// player's touches: click PATH, wait SECONDS, tree, quit (the end of input quits too).
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main()
	{
		Start();
		EngineHost.Run(2f);
		Console.WriteLine("commands: click PATH | wait SECONDS | tree | quit");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 2);
			string argument = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0])
			{
				case "click":
					GameObject target = EngineHost.Find(argument);
					if (target == null || !target.activeInHierarchy) Console.WriteLine("no active object at " + argument);
					else
					{
						EngineHost.Click(target);
						EngineHost.Run(0.5f);
					}
					break;
				case "wait":
					float seconds;
					if (float.TryParse(argument, out seconds)) EngineHost.Run(seconds);
					break;
				case "tree":
					foreach (string entry in EngineHost.Tree()) Console.WriteLine(entry);
					break;
				case "quit":
					return;
				case "":
					break;
				default:
					Console.WriteLine("commands: click PATH | wait SECONDS | tree | quit");
					break;
			}
		}
	}

	// What Unity does with the first scene: its roots are placed and GameManager starts.
	public static void Start()
	{
		// The game's servers are fixed addresses: HTTP goes through this machine (stubs/server/serve.py).
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("http_proxy")))
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:8080");
		SceneManager.sceneLoaded += (scene, mode) => PlaceScene(scene.name);
		PlaceScene("home");
		GameManager.GetInstance();
	}

	// "loading" leads to the scene of GameManager.cur_level: 122 is home, a level the game scene,
	// anything else the office start room.
	public static void PlaceScene(string name)
	{
		if (name == "loading" || name == "Passloading")
		{
			int level = GameManager.cur_level;
			name = level == 122 ? "home" : level >= 1 && level <= GameManager.Max_level ? "game" : "office";
		}
		EngineHost.Place("Canvas_ui/Root");
		EngineHost.Place("Canvas_talk/Root");
		EngineHost.Place("Canvas_scene/PanelRoot");
		EngineHost.Place("music", typeof(addMusicManager));
		// The language table and the tip table load from Resources/Data when their scene object wakes.
		EngineHost.Place("GameData", typeof(otherInfo), typeof(GameTIshi));
		if (name == "home") EngineHost.Place("homePanel", typeof(homePanel));
		else if (name == "office")
		{
			EngineHost.Place("OfficePanel", typeof(OfficePanel));
			EngineHost.Place("OfficePanel/men", typeof(MenClick));
		}
		else
		{
			EngineHost.Place("Canvas_ui/Root/uiPanel", typeof(uiManager));
			// The item bar's six slots.
			for (int slot = 1; slot <= 6; slot++) EngineHost.Place("Canvas_ui/Root/uiPanel/itemRoot/root/Viewport/root/" + slot);
			EngineHost.Place("Canvas_ui/Root/uiPanel/itemName", typeof(ShowText));
			EngineHost.Place("gameSceneManager", typeof(gameSceneManager));
			// The achievement flags file that the achievements panel (CJPanel) reads.
			EngineHost.Place("WRText", typeof(WRText));
		}
		Console.WriteLine("scene: " + name);
	}
}
