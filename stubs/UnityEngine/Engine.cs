// Stands in for the Unity engine's services: Time, Random, Debug, PlayerPrefs (kept in memory),
// Input, Application, WaitForSeconds, WWW (a real HTTP GET), the Android bridge (logs only) and the
// inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// These are plain fields here; in Unity deltaTime is read-only and set by the engine each
		/// frame.
		/// </summary>
		public static float deltaTime, timeScale = 1;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed) { generator = new System.Random(seed); }

		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

		/// <summary>
		/// Never returns max, since NextDouble stays below 1; Unity's float Range can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		public static void Log(object message) { Write(message, LogType.Log); }

		public static void LogError(object message) { Write(message, LogType.Error); }

		static void Write(object message, LogType type)
		{
			string text = message == null ? "Null" : message.ToString();
			if (Host.Echo) Console.WriteLine(type == LogType.Error ? "ERROR: " + text : text);
			Application.Report(text, type);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }

		public static void SetInt(string key, int value) { values[key] = value; }

		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }

		public static void SetString(string key, string value) { values[key] = value; }

		public static void DeleteAll() { values.Clear(); }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
	}

	public static class Application
	{
		static string persistent = Path.Combine(Path.GetTempPath(), "unity-persistent");

		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		internal static void Report(string text, LogType type) { logMessageReceived?.Invoke(text, "", type); }

		public static string loadedLevelName { get; internal set; }

		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(persistent); return persistent; }
			// Unity's persistentDataPath has no setter; here it can be redirected, and every read
			// creates the folder.
			set { persistent = value; }
		}

		public static string dataPath = Path.Combine(Path.GetTempPath(), "unity-data");

		public static void LoadLevel(string name) { Host.pendingScene = name; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A real HTTP GET in the background, through the proxy that http_proxy names.</summary>
	public class WWW
	{
		public string error, text;
		public bool isDone;

		public string data { get { return text; } }

		public WWW(string url)
		{
			Task.Run(async () =>
			{
				try
				{
					var handler = new HttpClientHandler();
					string proxy = Environment.GetEnvironmentVariable("http_proxy");
					if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
					using (var client = new HttpClient(handler))
					{
						HttpResponseMessage response = await client.GetAsync(url);
						text = await response.Content.ReadAsStringAsync();
						if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				catch (Exception e)
				{
					error = e.Message;
				}
				isDone = true;
			});
		}
	}

	/// <summary>Stands in for the Android bridge: it logs the call and does nothing else.</summary>
	public class AndroidJavaClass
	{
		string className;

		public AndroidJavaClass(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaClass " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class SerializeField : Attribute { }

	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
