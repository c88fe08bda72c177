// Stand-in for Unity's player loop (UnityEngine): the scene's objects, the frame in Unity's order,
// coroutines, invokes, destruction and scene loading. The host drives it through the public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The host's fixed frame step, in seconds.</summary>
		public const float Step = 1f / 60f;

		/// <summary>Where printed lines go; each line is led by the game time.</summary>
		public static Action<string> Output = Console.WriteLine;

		internal static double now;
		internal static int frame;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int building;
		static string nextScene;
		internal static AsyncOperation loading;

		/// <summary>Runs once a frame after Update (the tween library's updater).</summary>
		internal static event Action Tick;
		/// <summary>Runs when the engine is reset.</summary>
		internal static event Action Cleared;

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double next;
			public float rate;
		}

		public static void Print(string line)
		{
			Output(((float)now).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " " + line);
		}

		internal static void Error(string message) { Print("error " + message); }

		internal static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			MethodBase at = e.TargetSite;
			Error(e.GetType().Name + ": " + e.Message + (at == null ? "" : " (" + at.DeclaringType?.Name + "." + at.Name + ")"));
		}

		// ---- host API ----

		/// <summary>Registers a scene under its build index (the order of registration) and name.</summary>
		public static void RegisterScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>Forgets every object, scene, asset, pref, tween and input: a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) Kill(g);
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			doomed.Clear();
			scenes.Clear();
			nextScene = null;
			loading = null;
			now = 0;
			frame = 0;
			Input.Clear();
			Physics2D.Clear();
			Resources.Clear();
			PlayerPrefs.Open(null);
			Cleared?.Invoke();
		}

		/// <summary>Loads a registered scene by name at once.</summary>
		public static void LoadScene(string name) { Load(name); }

		/// <summary>Takes a built hierarchy out of the scene, to serve as a prefab.</summary>
		public static GameObject Prefab(GameObject root)
		{
			objects.Remove(root);
			root.inScene = false;
			foreach (Transform child in root.transform.children) Prefab(child.gameObject);
			return root;
		}

		/// <summary>Builds something (a scene, a prefab) without waking its scripts.</summary>
		public static T Build<T>(Func<T> make)
		{
			building++;
			try { return make(); }
			finally { building--; }
		}

		public static void Press(float x, float y) { Input.position = new Vector3(x, y, 0); Input.down = true; }
		public static void MoveMouse(float x, float y) { Input.position = new Vector3(x, y, 0); }
		public static void Release(float x, float y) { Input.position = new Vector3(x, y, 0); Input.up = true; }

		/// <summary>The scene's active objects.</summary>
		public static IEnumerable<GameObject> Objects()
		{
			return objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / Step);
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>One frame, in Unity's order.</summary>
		public static void Frame()
		{
			// Unlike Unity's loop, this frame never sends FixedUpdate or LateUpdate, and physics
			// steps once per rendered frame here instead of on its own fixed timestep.
			frame++;
			now += Step;
			foreach (MonoBehaviour b in Behaviours().OfType<MonoBehaviour>().Where(b => b.awoken && !b.started && b.enabled).ToList())
			{
				if (b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy) continue;
				b.started = true;
				Message(b, "Start");
			}
			Physics2D.Simulate();
			MouseMessages();
			foreach (MonoBehaviour b in Behaviours().OfType<MonoBehaviour>().Where(b => b.started).ToList())
				if (Alive(b)) Message(b, "Update");
			Tick?.Invoke();
			RunCoroutines();
			RunInvokes();
			foreach (MonoBehaviour b in Behaviours().OfType<MonoBehaviour>().Where(b => b.started).ToList())
				if (Alive(b)) Message(b, "OnGUI");
			AudioSource.Flush();
			foreach (Object o in doomed.ToList()) Kill(o);
			doomed.Clear();
			if (loading != null) loading.Advance();
			if (nextScene != null) Load(nextScene);
			Input.down = false;
			Input.up = false;
		}

		// ---- objects ----

		internal static void Created(GameObject g) { objects.Add(g); }

		/// <summary>A hierarchy has entered the scene: wake its scripts unless it is still being built.</summary>
		internal static void Enter(GameObject root)
		{
			if (building > 0 || !root.inScene) return;
			Wake(root);
		}

		static void Wake(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (b.awoken || b.destroyed) continue;
				b.awoken = true;
				// Only Awake is sent here, unlike Unity, which also sends OnEnable to each enabled
				// script right after its Awake.
				Message(b, "Awake");
			}
			foreach (Transform child in g.transform.children.ToList()) Wake(child.gameObject);
		}

		internal static void Added(Component c)
		{
			if (building == 0 && c.gameObject.inScene && c is MonoBehaviour) Wake(c.gameObject);
		}

		/// <summary>
		/// No OnEnable or OnDisable message is sent when activation changes, unlike Unity; turning
		/// an object off here just drops the coroutines of its subtree.
		/// </summary>
		internal static void ActiveChanged(GameObject g, bool nowActive)
		{
			if (nowActive)
			{
				if (building == 0 && g.inScene) Wake(g);
				return;
			}
			HashSet<GameObject> off = new HashSet<GameObject>(Subtree(g));
			coroutines.RemoveAll(c => off.Contains(c.owner.gameObject));
		}

		static IEnumerable<GameObject> Subtree(GameObject g)
		{
			yield return g;
			foreach (Transform child in g.transform.children.ToList())
				foreach (GameObject d in Subtree(child.gameObject)) yield return d;
		}

		internal static IEnumerable<Component> Behaviours()
		{
			return Objects().SelectMany(g => g.components.Where(c => !c.destroyed && !(c is Transform)).ToList());
		}

		static bool Alive(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && b.gameObject.inScene; }

		internal static void Destroy(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed || doomed.Contains(obj)) return;
			doomed.Add(obj);
		}

		/// <summary>Removes an object (with its children) or a component now.</summary>
		static void Kill(Object obj)
		{
			// Removal here sends no OnDestroy, and no OnDisable to enabled scripts, unlike Unity,
			// which sends both before an object or component goes away.
			if (obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (GameObject d in Subtree(g).ToList())
				{
					foreach (Component c in d.components) c.destroyed = true;
					d.destroyed = true;
					objects.Remove(d);
				}
				g.transform.Detach();
			}
			else
			{
				Component c = (Component)obj;
				if (c is Transform) return;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			coroutines.RemoveAll(c => c.owner.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		// ---- messages ----

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a method, printing what it throws as Unity's console would.</summary>
		internal static void Call(MonoBehaviour b, MethodInfo m, params object[] args)
		{
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (Exception e) { Report(e); }
		}

		/// <summary>Sends a Unity message (Start, Update, OnMouseDown...) to one behaviour, if it has the method.</summary>
		internal static void Message(Component c, string name, params object[] args)
		{
			if (!(c is MonoBehaviour b)) return;
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m != null) Call(b, m, args);
		}

		/// <summary>Sends a message to every enabled script of an active object.</summary>
		internal static void Broadcast(GameObject g, string name, params object[] args)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				if (Alive(b)) Message(b, name, args);
		}

		static void MouseMessages()
		{
			// Only OnMouseDown and OnMouseUp are sent here, unlike Unity, which also sends
			// OnMouseUpAsButton, OnMouseDrag, OnMouseEnter, OnMouseOver and OnMouseExit.
			if (Input.down)
			{
				Collider2D hit = Physics2D.Raycast(Input.position, Vector2.zero).collider;
				Input.target = hit == null ? null : hit.gameObject;
				if (hit != null) Broadcast(hit.gameObject, "OnMouseDown");
			}
			if (Input.up && Input.target != null)
			{
				GameObject target = Input.target;
				Input.target = null;
				if (target.activeInHierarchy) Broadcast(target, "OnMouseUp");
			}
		}

		// ---- coroutines and invokes ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Resume(c);
			if (!c.finished) coroutines.Add(c);
			return c;
		}

		static void Resume(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) { c.finished = true; return; }
			// Any yielded value other than WaitForSeconds resumes on the next frame here, while
			// Unity waits for a yielded Coroutine or AsyncOperation to finish before resuming.
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait == null ? 0 : now + wait.seconds;
			c.resumeFrame = frame + 1;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.finished || !coroutines.Contains(c)) continue;
				if (frame < c.resumeFrame || now < c.resumeAt - 1e-6) continue;
				Resume(c);
			}
			coroutines.RemoveAll(c => c.finished);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
		{
			invokes.Add(new Invocation { owner = owner, method = method, next = now + delay, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToList())
			{
				if (!invokes.Contains(i) || now < i.next - 1e-6) continue;
				i.next += Math.Max(i.rate, 0);
				if (i.next < now) i.next = now;
				MethodInfo m = FindMethod(i.owner.GetType(), i.method);
				if (m == null) Error("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.owner, m);
			}
		}

		// ---- scenes ----

		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
		internal static string SceneName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].Key : null; }

		internal static void RequestScene(string name)
		{
			if (SceneIndex(name) < 0) { Error("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
			nextScene = name;
		}

		static void Load(string name)
		{
			int index = SceneIndex(name);
			if (index < 0) throw new ArgumentException("no scene named " + name);
			nextScene = null;
			loading = null;
			Input.target = null;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Kill(g);
			doomed.Clear();
			Build(() => { scenes[index].Value(); return 0; });
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) Wake(g);
			Print("scene " + name);
		}
	}
}
