// Stand-in for the game engine (UnityEngine) that loads and runs these scripts; nothing is drawn.
// Engine is the driver's side: it registers the levels, feeds each frame's keys and click, and steps the
// frame: Start, physics, Update, Invoke and coroutines, LateUpdate, OnGUI, then end-of-frame destruction and
// level loads. Time, Input, Application, Screen and Debug are the scripts' side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Seconds in one frame; Time.deltaTime.</summary>
		public static float StepTime = 0.02f;
		/// <summary>What a run would let the player hear and see happen: clips played, movies, levels loaded.</summary>
		public static readonly List<string> Events = new List<string>();
		/// <summary>Exceptions thrown by scripts; each is also written to standard error, and the frame goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		/// <summary>The GUI of the last frame.</summary>
		public static List<GuiRecord> Gui { get; private set; } = new List<GuiRecord>();
		/// <summary>The cameras that showed the last frame.</summary>
		public static Camera[] Views { get; private set; } = new Camera[0];
		public static bool QuitRequested { get; internal set; }

		internal static double time, levelTime;
		static int frame, batch, pendingLevel = -1;
		static bool justLoaded;
		static readonly Dictionary<int, (string name, Action build)> levels = new Dictionary<int, (string, Action)>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void RegisterLevel(int index, string name, Action build) => levels[index] = (name, build);

		/// <summary>Empties the scene and the clock, for a fresh run in the same process.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear(); pendingAwake.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
			Events.Clear(); Errors.Clear(); Gui = new List<GuiRecord>();
			time = levelTime = 0; frame = 0; pendingLevel = -1; QuitRequested = false; Time.timeScale = 1;
			Input.SetFrame(null, null);
			Input.SetFrame(null, null); // nothing held in this frame nor the one before
		}

		/// <summary>Takes the object and its children out of the scene, as a prefab that only Instantiate copies.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			go.prefab = true;
			objects.Remove(go);
			foreach (Transform child in go.transform) MakePrefab(child.gameObject);
			return go;
		}

		public static void LoadLevel(int index) => Load(index);

		/// <summary>One frame, with these keys and buttons held and an optional mouse click at a screen point.</summary>
		public static void Step(IEnumerable<string> held = null, Vector2? click = null)
		{
			Input.SetFrame(held, click);
			if (!justLoaded) { time += StepTime * Time.timeScale; levelTime += StepTime * Time.timeScale; }
			justLoaded = false;
			frame++;
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && mb.awoken) { mb.started = true; Call(mb, "Start"); }
			Physics.Step(StepTime * Time.timeScale);
			foreach (MonoBehaviour mb in Behaviours(true)) Call(mb, "Update");
			RunInvokes();
			RunCoroutines();
			foreach (MonoBehaviour mb in Behaviours(true)) Call(mb, "LateUpdate");
			GUI.records.Clear();
			foreach (GameObject go in objects.ToArray())
				if (go.selfActive) GUI.AddScreenElements(go);
			foreach (MonoBehaviour mb in Behaviours(true)) { GUI.BeginCall(); Call(mb, "OnGUI"); }
			Gui = new List<GuiRecord>(GUI.records);
			Views = Camera.allCameras;
			EndOfFrame();
		}

		internal static List<GameObject> Objects() => objects;

		internal static void Register(GameObject go) => objects.Add(go);

		/// <summary>The enabled scripts of active objects; started ones only, after the Start pass.</summary>
		static List<MonoBehaviour> Behaviours(bool started = false)
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				if (go.selfActive)
					foreach (Component c in go.components)
						if (c is MonoBehaviour mb && mb.enabled && (mb.started || !started)) list.Add(mb);
			return list;
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour mb) { if (batch > 0) pendingAwake.Add(mb); else Awake(mb); }
		}

		internal static void Activated(GameObject go)
		{
			if (batch > 0) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb) Awake(mb);
		}

		static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed || mb.gameObject.prefab || !mb.gameObject.selfActive) return;
			mb.awoken = true;
			Call(mb, "Awake");
		}

		static void EndBatch()
		{
			if (--batch > 0) return;
			MonoBehaviour[] pending = pendingAwake.ToArray();
			pendingAwake.Clear();
			foreach (MonoBehaviour mb in pending) Awake(mb);
		}

		// ---- messages ----

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
			return methods[(type, name)] = m;
		}

		/// <summary>Calls the script's method by name, if it has one; an IEnumerator result runs as a coroutine.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object arg = null)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m == null) return false;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
				if (m.Invoke(mb, args) is IEnumerator routine) StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e) { Report(e.InnerException, mb, name); }
			catch (Exception e) { Report(e, mb, name); }
			return true;
		}

		static object Convert(object arg, Type type)
		{
			if (arg == null || type.IsInstanceOfType(arg)) return arg;
			return System.Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		internal static bool Send(GameObject go, string name, object arg)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) received |= Call(mb, name, arg);
			return received;
		}

		static void Report(Exception e, MonoBehaviour mb, string where)
		{
			Errors.Add(e);
			Console.Error.WriteLine($"{e.GetType().Name}: {e.Message} ({mb.GetType().Name}.{where} on {mb.gameObject.name})");
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine, steppedFrame = frame };
			Advance(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
				co.resumeAt = co.routine.Current is WaitForSeconds w ? time + w.seconds : -1;
			}
			catch (Exception e) { co.done = true; Report(e, co.owner, "coroutine"); }
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.steppedFrame >= frame) continue;
				if (co.owner.destroyed || !co.owner.gameObject.selfActive) { co.done = true; continue; }
				if (co.resumeAt >= 0 && time < co.resumeAt - 1e-6) continue;
				co.steppedFrame = frame;
				Advance(co);
			}
			coroutines.RemoveAll(co => co.done);
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, time + delay));

		static void RunInvokes()
		{
			Predicate<(MonoBehaviour, string, double due)> isDue = inv => time >= inv.due - 1e-6;
			var due = invokes.FindAll(isDue);
			invokes.RemoveAll(isDue);
			foreach (var inv in due)
				if (!inv.owner.destroyed && !Call(inv.owner, inv.method))
					Debug.LogError($"Trying to Invoke method: {inv.owner.GetType().Name}.{inv.method} couldn't be called.");
		}

		// ---- creation and destruction ----

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (Object.IsNull(original) || source == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			batch++;
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			EndBatch();
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, selfActive = source.selfActive };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.SetParentLocal(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in source.transform) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>Public fields, as the inspector holds them; references into the copied hierarchy point at the copies.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array array)
			{
				var clone = (Array)array.Clone();
				for (int i = 0; i < clone.Length; i++) clone.SetValue(Remap(clone.GetValue(i), map), i);
				return clone;
			}
			return value;
		}

		internal static void Destroy(Object target, float delay)
		{
			if (!Object.IsNull(target)) destroys.Add((target, time + delay));
		}

		static void DestroyNow(Object target)
		{
			if (Object.IsNull(target)) return;
			GameObject owner = target as GameObject ?? (target as Component)?.gameObject;
			if (owner != null && owner.prefab) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
			if (target is GameObject go)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				go.transform.SetParentLocal(null);
				foreach (Component c in go.components) c.destroyed = true;
				objects.Remove(go);
			}
			else if (target is Component c) c.gameObject.components.Remove(c);
			target.destroyed = true;
		}

		static void EndOfFrame()
		{
			Predicate<(Object, double due)> isDue = d => time >= d.due - 1e-6;
			var due = destroys.FindAll(isDue);
			destroys.RemoveAll(isDue);
			foreach (var d in due) DestroyNow(d.target);
			if (pendingLevel >= 0) { int index = pendingLevel; pendingLevel = -1; Load(index); }
		}

		// ---- levels ----

		internal static void RequestLoad(int index)
		{
			if (levels.ContainsKey(index)) pendingLevel = index;
			else Debug.LogError($"Level {index} couldn't be loaded because it has not been added to the build settings.");
		}

		internal static void RequestLoad(string name)
		{
			foreach (var level in levels)
				if (level.Value.name == name) { RequestLoad(level.Key); return; }
			Debug.LogError($"Level '{name}' couldn't be loaded because it has not been added to the build settings.");
		}

		static void Load(int index)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept) DestroyNow(go);
			Application.loadedLevel = index;
			Events.Add($"level {index} {levels[index].name} loaded");
			batch++;
			levels[index].build();
			EndBatch();
			levelTime = 0;
			justLoaded = true;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Unlike Unity, where Time.deltaTime is scaled by timeScale, this always gives the fixed
		/// StepTime whatever timeScale is; only Engine.Step scales the clocks behind time and
		/// timeSinceLevelLoad.
		/// </summary>
		public static float deltaTime => Engine.StepTime;
		public static float timeScale = 1;
		public static float time => (float)Engine.time;
		public static float timeSinceLevelLoad => (float)Engine.levelTime;
	}

	/// <summary>
	/// Only seven keys, which Name maps to the lower-case names Input holds; Unity's KeyCode has
	/// many more members, with other numeric values.
	/// </summary>
	public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow, Return, KeypadEnter, F2 }

	/// <summary>The keys and buttons held in this frame, by the names the scripts use ("z", "up", "Fire5").</summary>
	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
		internal static Vector2? click;

		internal static void SetFrame(IEnumerable<string> keys, Vector2? clickAt)
		{
			before = held;
			held = new HashSet<string>(keys ?? Array.Empty<string>());
			click = clickAt;
		}

		static string Name(KeyCode key) => key switch
		{
			KeyCode.LeftArrow => "left", KeyCode.RightArrow => "right", KeyCode.UpArrow => "up", KeyCode.DownArrow => "down",
			KeyCode.Return => "return", KeyCode.KeypadEnter => "enter", KeyCode.F2 => "f2", _ => key.ToString(),
		};

		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKeyDown(string name) => held.Contains(name) && !before.Contains(name);
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
		/// <summary>
		/// Unity reads buttons from axes set up in its input settings; here a button name is just
		/// looked up among the held key names, so GetButton("Fire5") is true only when "Fire5" was
		/// passed to Engine.Step.
		/// </summary>
		public static bool GetButton(string name) => GetKey(name);
		public static bool GetButtonDown(string name) => GetKeyDown(name);

		/// <summary>"Horizontal" from left and right, "Vertical" from down and up: -1, 0 or 1.</summary>
		public static float GetAxis(string axisName) => axisName == "Horizontal"
			? (GetKey("right") ? 1 : 0) - (GetKey("left") ? 1 : 0)
			: (GetKey("up") ? 1 : 0) - (GetKey("down") ? 1 : 0);
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>Loads the level at the end of this frame.</summary>
		public static void LoadLevel(int index) => Engine.RequestLoad(index);
		public static void LoadLevel(string name) => Engine.RequestLoad(name);
		/// <summary>
		/// Only raises Engine.QuitRequested; unlike a Unity player build, nothing closes and frames
		/// go on when stepped.
		/// </summary>
		public static void Quit() => Engine.QuitRequested = true;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 x 800, where Unity gives the current window size in pixels.
		/// </summary>
		public static int width => 1280;
		public static int height => 800;
	}

	public static class Debug
	{
		/// <summary>
		/// Writes to standard error, where Unity writes to its console and log file.
		/// </summary>
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
		/// <summary>Nothing is drawn.</summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		/// <summary>
		/// The menu name is ignored; in Unity it files the script under that path in the Add
		/// Component menu.
		/// </summary>
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
