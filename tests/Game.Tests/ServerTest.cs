// Shared by the store, ad and update tests: the game's server URLs point at a loopback server the
// test starts, which answers each GET by the end of its path with the text set
// for it, anything else with 404; the game starts as run/ starts it.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

public abstract class ServerTest : GameTest
{
	protected readonly LoopbackServer Server = new LoopbackServer();

	protected ServerTest()
	{
		GameManager.updataURL = Server.Url + "android_updata/";
		GameManager.ADConfigURL = Server.Url + "ad_config/";
		GameManager.MoreGameURL = Server.Url + "android_google_1/";
	}

	public override void Dispose()
	{
		base.Dispose();
		Server.Dispose();
	}

	// The first scene as run/ places it, GameManager started; returns the UI root.
	protected static Transform StartGame()
	{
		Program.Start();
		EngineHost.Run(0.5f);
		return EngineHost.Find("Canvas_ui/Root").transform;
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
