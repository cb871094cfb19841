// Plain stand-in of the Unity player loop, input, physics ray, PlayerPrefs, Time, Random and Debug.
// Host gathers the few members that the host (example/ and the tests) needs to do Unity's part:
//   Reset()              destroys every object, forgets coroutines, prefs, the platform, the
//                        language and what the store was paid for;
//   KeepOut(go)          keeps go out of the scene as a template, as a prefab is;
//   Frame() / Wait(s)    runs one frame of frameTime seconds / frames for s seconds;
//   Press(key)           a key press seen by GetKeyDown in the next frame;
//   Finger(down, c, x)   the finger goes down or up at screen x, over collider c (or none);
//   Later(action, s)     runs action on a later frame, s seconds on (used by the service stand-ins);
//   Running(mb)          whether a coroutine of mb is still going;
//   prefsFile, LoadPrefs the text file that PlayerPrefs is read from and saved to;
//   Values(animator), Mesh(graphic)  what an animator holds, and a graphic's last built vertices.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float frameTime = 1f / 30f;
		public static double time;
		public static int frameCount;
		public static string prefsFile;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Object.Destroy(go);
			coroutines.Clear();
			time = 0;
			frameCount = 0;
			Input.pending.Clear();
			Input.down.Clear();
			Physics.under = null;
			PlayerPrefs.DeleteAll();
			Social.Active = null;
			SmartLocalization.LanguageManager.instance = null;
			OnePF.OpenIAB.bought.Clear();
		}

		public static void KeepOut(GameObject template) { template.template = true; }

		public static void LoadPrefs(string file)
		{
			prefsFile = file;
			if (File.Exists(file)) PlayerPrefs.Load(file);
		}

		public static IDictionary<string, bool> Values(Animator animator) { return animator.values; }
		public static List<UI.UIVertex> Mesh(UI.Graphic graphic) { return graphic.mesh; }

		public static void Press(KeyCode key) { Input.pending.Add(key); }

		public static void Finger(bool down, Collider under, float x)
		{
			Input.mousePosition = new Vector3(x, 0f, 0f);
			Physics.under = under;
			Input.pending.Add(down ? KeyCode.Mouse0 : Input.mouseUp);
		}

		public static void Later(Action action, float seconds = 0f)
		{
			Coroutine co = new Coroutine { routine = After(action, seconds) };
			Step(co);
			coroutines.Add(co);
		}

		static IEnumerator After(Action action, float seconds)
		{
			yield return new WaitForSeconds(seconds);
			action();
		}

		public static bool Running(MonoBehaviour owner) { return coroutines.Any(co => co.owner == owner && !co.done); }

		public static void Wait(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / frameTime); i++) Frame();
		}

		// Awake for all, then Main and Start, Update, FixedUpdate, then the coroutines that are due.
		public static void Frame()
		{
			frameCount++;
			time += frameTime;
			Input.down = new HashSet<KeyCode>(Input.pending);
			Input.pending.Clear();
			foreach (GameObject go in objects.ToArray()) Awake(go);
			MonoBehaviour[] live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour mb in live)
				if (Runs(mb) && !mb.started)
				{
					mb.started = true;
					Call(mb, "Main", null);
					Call(mb, "Start", null);
				}
			foreach (string phase in new[] { "Update", "FixedUpdate" })
				foreach (MonoBehaviour mb in live)
					if (Runs(mb) && mb.started) Call(mb, phase, null);
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner is object && !Runs(co.owner, false)) co.done = true;
				else if (frameCount > co.frame && time >= co.resumeAt - 1e-6) Step(co);
			}
			coroutines.RemoveAll(co => co.done);
			Input.down.Clear();
		}

		static bool Runs(MonoBehaviour mb, bool needEnabled = true)
		{
			return !mb.destroyed && mb.gameObject.activeInHierarchy && (mb.enabled || !needEnabled);
		}

		internal static void Awake(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				if (!mb.awoken)
				{
					mb.awoken = true;
					Call(mb, "Awake", null);
				}
			foreach (Transform child in go.transform.children.ToArray()) Awake(child.gameObject);
		}

		internal static void Step(Coroutine co)
		{
			co.frame = frameCount;
			if (!co.routine.MoveNext()) { co.done = true; return; }
			co.resumeAt = time + ((co.routine.Current as WaitForSeconds)?.seconds ?? 0f);
		}

		// Calls the nearest declared method of that name, of any access, that takes no value or this
		// one; a method that returns IEnumerator is started as a coroutine. False: no such method.
		internal static bool Call(Component c, string name, object value)
		{
			if (!methods.TryGetValue((c.GetType(), name), out MethodInfo[] found))
			{
				found = new MethodInfo[0];
				for (Type t = c.GetType(); t != null && found.Length == 0; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
				methods[(c.GetType(), name)] = found;
			}
			bool received = false;
			foreach (MethodInfo m in found)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && (value == null ? ps[0].ParameterType.IsValueType : !ps[0].ParameterType.IsInstanceOfType(value))) continue;
				received = true;
				object result = m.Invoke(c, ps.Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
			}
			return received;
		}
	}

	public enum KeyCode { None, Escape, Mouse0 }

	public static class Input
	{
		internal const KeyCode mouseUp = (KeyCode)(-1);
		internal static HashSet<KeyCode> pending = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down.Contains(KeyCode.Mouse0); }
		public static bool GetMouseButtonUp(int button) { return button == 0 && down.Contains(mouseUp); }
	}

	public static class Time
	{
		public static float deltaTime { get { return Host.frameTime; } }
		public static float unscaledDeltaTime { get { return Host.frameTime; } }
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		internal static Collider under;

		// Hits the active collider that the host put under the finger.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { collider = under };
			return under != null && under.enabled && under.gameObject.activeInHierarchy;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Camera : Behaviour
	{
		public Color backgroundColor;

		public static Camera main
		{
			get { return Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
		}

		public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }

		// A line a key: "int" or "string", the key, the value, separated by tabs.
		public static void Save()
		{
			if (Host.prefsFile == null) return;
			File.WriteAllLines(Host.prefsFile, values.Select(kv => (kv.Value is int ? "int" : "string") + "\t" + kv.Key + "\t" + kv.Value));
		}

		internal static void Load(string file)
		{
			foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(f => f.Length == 3))
				values[f[1]] = f[0] == "int" ? int.Parse(f[2]) : (object)f[2];
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed) { generator = new System.Random(seed); }
		public static int Range(int min, int max) { return max > min ? generator.Next(min, max) : min; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }
	}
}
