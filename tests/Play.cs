// What every test shares: a fresh run of the game with the example's scenes, its log, and the
// player's actions (a tap is a message, then a frame).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// xUnit makes a new instance per test and disposes it afterwards, so the constructor and Dispose
/// bracket every test.
/// </summary>
public abstract class Play : IDisposable
{
	protected readonly List<string> Log = new List<string>();

	protected Play()
	{
		// Statics and prefs persist across tests in the process, so they are reset here; fresh
		// folders keep files from carrying over and seed 7 repeats random draws.
		Host.Echo = false;
		Scenes.Register();
		Host.Reset();
		UnityEngine.Random.InitState(7);
		Application.persistentDataPath = Folder("persistent");
		Application.dataPath = Folder("data");
		SetStatic(typeof(MainMenuHandler), "isFirst", true);
		SetStatic(typeof(SelectionSceneButtons), "isFirst", true);
		SetStatic(typeof(AdvertisementHandler), "instance", null);
		DortaLia.MainMenuDisplayCount = 0;
		MASHGameplaySettings.ButtonsTypeInLevelSelectionIndex = 0;
		Application.logMessageReceived += Record;
	}

	/// <summary>
	/// The log event is static, so without this each finished test's Record would keep being
	/// called.
	/// </summary>
	public void Dispose() { Application.logMessageReceived -= Record; }

	void Record(string text, string stackTrace, LogType type) { Log.Add(text); }

	static string Folder(string name)
	{
		// A new GUID per call keeps every test's folder distinct.
		string path = Path.Combine(Path.GetTempPath(), "game-tests", name, Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(path);
		return path;
	}

	protected static void SetStatic(Type type, string field, object value)
	{
		// A misspelt field name makes GetField return null, so SetValue throws.
		type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
	}

	protected static object Get(object target, string field)
	{
		return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}

	/// <summary>Loads a scene as Unity does and runs its first frame.</summary>
	protected static void Load(string scene)
	{
		Host.LoadScene(scene);
		Host.Frame(1f / 60f);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static T Find<T>(string name) { return Find(name).GetComponent<T>(); }

	protected static void Send(string name, string message, object value = null)
	{
		// With no value the one-argument overload is used, so null cannot be sent as an argument.
		if (value == null) Find(name).SendMessage(message);
		else Find(name).SendMessage(message, value);
		Host.Frame(1f / 60f);
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Host.Frame(1f / 60f);
	}

	protected static string Scene { get { return Application.loadedLevelName; } }

	/// <summary>
	/// Substring match over the whole log since construction, unless a test clears it.
	/// </summary>
	protected int Count(string text) { return Log.Count(l => l.Contains(text)); }

	/// <summary>Answers every request on 127.0.0.1 with the body; returns the server's address.</summary>
	protected static string Serve(string body)
	{
		// Port 0 lets the system choose a free port, which is read back below.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		// A background thread, so it never keeps the test process alive; each request is read only
		// up to the blank line ending its headers, then one reply closes the connection.
		new Thread(() =>
		{
			while (true)
			{
				using (TcpClient client = listener.AcceptTcpClient())
				using (NetworkStream stream = client.GetStream())
				{
					var request = new StringBuilder();
					var buffer = new byte[4096];
					while (!request.ToString().Contains("\r\n\r\n")) request.Append(Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length)));
					byte[] content = Encoding.UTF8.GetBytes(body);
					byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
					stream.Write(head, 0, head.Length);
					stream.Write(content, 0, content.Length);
				}
			}
		}) { IsBackground = true }.Start();
		return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	/// <summary>Runs frames until the condition holds, for a few seconds at most.</summary>
	protected static void Until(Func<bool> condition)
	{
		// At most 500 frames, about 8.3 s of game time and at least 5 s of real time; a timeout
		// returns quietly, leaving the caller's next assertion to fail.
		for (int i = 0; i < 500 && !condition(); i++)
		{
			Host.Frame(1f / 60f);
			Thread.Sleep(10);
		}
	}
}
