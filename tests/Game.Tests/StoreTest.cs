// Shared by the store, ad and update tests. StoreTest clears, before and after each test, the
// game's lazy singletons (GetInstance<T> keeps a destroyed component across EngineHost.Reset) and
// the product tables PayManager fills once, and points the game's server URLs at a loopback
// server the test starts, as DESIGN item 12 asks; LoopbackServer answers each GET by the end of
// its path with the text set for it, anything else with 404.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

public abstract class StoreTest : GameTest
{
	protected readonly LoopbackServer Server = new LoopbackServer();
	readonly string[] urls = { GameManager.updataURL, GameManager.ADConfigURL, GameManager.MoreGameURL };

	protected StoreTest()
	{
		ClearSingletons();
		GameManager.updataURL = Server.Url + "android_updata/";
		GameManager.ADConfigURL = Server.Url + "ad_config/";
		GameManager.MoreGameURL = Server.Url + "android_google_1/";
	}

	public override void Dispose()
	{
		base.Dispose();
		ClearSingletons();
		GameManager.updataURL = urls[0];
		GameManager.ADConfigURL = urls[1];
		GameManager.MoreGameURL = urls[2];
		Server.Dispose();
	}

	static void ClearSingletons()
	{
		foreach (Type type in new[] { typeof(ADManager), typeof(PayManager), typeof(ZFB_WXPay) })
			typeof(GetInstance<>).MakeGenericType(type).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		PayManager.productPrice.Clear();
		PayManager.productBoby.Clear();
		PayManager.GoldS.Clear();
	}

	// The first scene's canvases and music object, as run/ places them, and the GameManager.
	protected static Transform StartGame()
	{
		GameObject ui = new GameObject("Canvas_ui");
		new GameObject("Root").transform.SetParent(ui.transform, false);
		GameObject scene = new GameObject("Canvas_scene");
		new GameObject("PanelRoot").transform.SetParent(scene.transform, false);
		new GameObject("Canvas_talk");
		new GameObject("addMusicManager").AddComponent<addMusicManager>();
		GameManager.GetInstance();
		EngineHost.Tick();
		EngineHost.Tick();
		return ui.transform.Find("Root");
	}

	// Runs frames until the condition holds (or the time is up), for answers that come over the
	// network.
	protected static void TickUntil(Func<bool> condition, int milliseconds = 5000)
	{
		for (int i = 0; i < milliseconds / 10 && !condition(); i++)
		{
			EngineHost.Tick();
			Thread.Sleep(10);
		}
	}
}

public sealed class LoopbackServer : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	public readonly Dictionary<string, string> Files = new Dictionary<string, string>();
	public readonly string Url;

	public LoopbackServer()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		listener.Prefixes.Add(Url);
		listener.Start();
		listener.BeginGetContext(Answer, null);
	}

	void Answer(IAsyncResult result)
	{
		HttpListenerContext context;
		try { context = listener.EndGetContext(result); listener.BeginGetContext(Answer, null); }
		catch (Exception) { return; }
		string text = null;
		foreach (var file in Files)
			if (context.Request.Url.AbsolutePath.EndsWith(file.Key)) text = file.Value;
		context.Response.StatusCode = text == null ? 404 : 200;
		byte[] body = Encoding.UTF8.GetBytes(text ?? "");
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}

	public void Dispose() { listener.Close(); }
}
