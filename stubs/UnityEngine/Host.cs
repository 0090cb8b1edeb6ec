// Stands in for the Unity engine's player loop: builds scenes by name, runs frames (Start,
// FixedUpdate, Update, invokes, coroutines, LateUpdate), and applies Destroy and LoadLevel at the
// frame's end. The example and the tests drive it as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation { public MonoBehaviour target; public string method; public double due; public float rate; }

		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double wakeAt; public int frame; public WWW www; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Routine> routines = new List<Routine>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysPressed = new HashSet<KeyCode>();
		internal static double clock;
		internal static string pendingScene;
		static int frame;
		static bool building;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Prints the game's log to the console when set.</summary>
		public static bool Echo = true;

		public static void Register(string scene, Action build) { scenes[scene] = build; }

		/// <summary>Drops every object, timer and preference: a new run of the game.</summary>
		public static void Reset()
		{
			Unload();
			clock = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
		}

		static void Unload()
		{
			foreach (GameObject g in objects.ToArray()) Kill(g);
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			destroyQueue.Clear();
			pendingScene = null;
		}

		/// <summary>Builds the named scene at once, then wakes its active scripts, as Unity loads a scene file.</summary>
		public static void LoadScene(string name)
		{
			Unload();
			Application.loadedLevelName = name;
			Debug.Log("Loading scene " + name);
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToArray()) Refresh(g);
		}

		/// <summary>Keeps an object out of the scene, as a prefab asset is.</summary>
		public static GameObject Prefab(GameObject g)
		{
			objects.RemoveAll(o => o.transform.IsChildOf(g.transform));
			return g;
		}

		public static void PressKey(KeyCode key) { keysPressed.Add(key); }

		/// <summary>Runs frames of 1/60 s for the given time.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60); i++) Frame(1f / 60f);
		}

		public static void Frame(float step)
		{
			frame++;
			Time.deltaTime = step * Time.timeScale;
			clock += Time.deltaTime;
			keysDown = keysPressed;
			keysPressed = new HashSet<KeyCode>();
			foreach (MonoBehaviour m in Scripts().Where(m => !m.started))
			{
				m.started = true;
				Call(m, "Start", null);
			}
			foreach (MonoBehaviour m in Scripts()) Call(m, "FixedUpdate", null);
			foreach (MonoBehaviour m in Scripts()) Call(m, "Update", null);
			foreach (Invocation i in invokes.Where(i => i.due <= clock + 1e-6).OrderBy(i => i.due).ToArray())
			{
				if (!invokes.Contains(i)) continue;
				if (i.rate < 0) invokes.Remove(i);
				else i.due += i.rate;
				if (i.target) Call(i.target, i.method, null);
			}
			foreach (Routine r in routines.ToArray())
				if (r.frame < frame && r.wakeAt <= clock + 1e-6 && (r.www == null || r.www.isDone)) Step(r);
			foreach (MonoBehaviour m in Scripts()) Call(m, "LateUpdate", null);
			keysDown.Clear();
			foreach (Object o in destroyQueue.ToArray())
			{
				if (o is GameObject g) { g.transform.SetParent(null); objects.Remove(g); Kill(g); }
				else if (o is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
			}
			destroyQueue.Clear();
			invokes.RemoveAll(i => !i.target);
			routines.RemoveAll(r => !r.owner || !r.owner.gameObject.activeInHierarchy);
			if (pendingScene != null) LoadScene(pendingScene);
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform child in g.transform)
			{
				objects.Remove(child.gameObject);
				Kill(child.gameObject);
			}
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			return objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(m => m.isActiveAndEnabled);
		}

		internal static void Step(Routine r)
		{
			routines.Remove(r);
			r.www = null;
			if (!r.owner || !r.body.MoveNext()) return;
			r.frame = frame;
			r.wakeAt = r.body.Current is WaitForSeconds w ? clock + w.seconds : 0;
			r.www = r.body.Current as WWW;
			routines.Add(r);
		}

		/// <summary>Calls Awake, OnEnable and OnDisable on the scripts under g whose state changed.</summary>
		internal static void Refresh(GameObject g)
		{
			if (building) return;
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
			{
				bool live = m.enabled && g.activeInHierarchy;
				if (g.activeInHierarchy && !m.awoken)
				{
					m.awoken = true;
					Call(m, "Awake", null);
				}
				if (live != m.onEnabled)
				{
					m.onEnabled = live;
					Call(m, live ? "OnEnable" : "OnDisable", null);
				}
			}
			foreach (Transform child in g.transform) Refresh(child.gameObject);
		}

		/// <summary>Calls a script's method by name, public or private, with the value where it takes one.</summary>
		internal static bool Call(MonoBehaviour m, string name, object value)
		{
			MethodInfo method = Method(m.GetType(), name);
			if (method == null) return false;
			try
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (parameters.Length == 1 && value is IConvertible && parameters[0].ParameterType.IsPrimitive)
					value = Convert.ChangeType(value, parameters[0].ParameterType);
				method.Invoke(m, parameters.Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(mi => mi.Name == name && mi.GetParameters().Length <= 1).OrderBy(mi => mi.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = found;
		}
	}
}
