// Stand-in for the Unity engine's player loop. The host surface (Frame, Run, Scenes, PressKey,
// Output, Reset) is what example/ and tests/ drive the engine with; the rest is internal.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(MonoBehaviour owner, string method, float due, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int? sceneToLoad;
		static int frameCount;
		static bool loading;

		/// <summary>Builds the scene of each index; SceneManager.LoadScene runs it again.</summary>
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		/// <summary>Every line the engine and the stand-ins printed.</summary>
		public static readonly List<string> Output = new List<string>();
		public static Action<string> Printer = Console.WriteLine;
		public static IEnumerable<GameObject> Objects => objects;
		public static int ScenesLoaded { get; private set; }

		public static void Print(string line)
		{
			Output.Add(line);
			Printer(line);
		}

		/// <summary>Builds a registered scene: its objects are created first, then awakened.</summary>
		public static void LoadScene(int index)
		{
			ScenesLoaded++;
			loading = true;
			Scenes[index]();
			loading = false;
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component comp in go.components.ToArray())
						Awaken(comp);
		}

		internal static void RequestScene(int index) => sceneToLoad = index;

		public static void PressKey(KeyCode key) => Input.Press(key);

		/// <summary>Runs frames for the given unscaled seconds.</summary>
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += FrameTime)
				Frame();
		}

		public static void Frame()
		{
			frameCount++;
			Input.BeginFrame();
			foreach (MonoBehaviour mb in Live())
				if (!mb.started)
				{
					mb.started = true;
					Call(mb, "Start", null);
				}
			// FixedUpdate runs exactly once per frame while timeScale is above zero. Unity instead
			// runs as many fixed steps as the elapsed scaled time needs: at timeScale 0.5 with
			// 0.02 s frames it runs one every second frame, not every frame.
			if (Time.timeScale > 0)
			{
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Live().Where(m => m.started))
					Call(mb, "FixedUpdate", null);
			}
			// Each frame advances by the fixed FrameTime times timeScale, whereas Unity measures
			// deltaTime from real frame time.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in Live().Where(m => m.started))
				Call(mb, "Update", null);
			RunInvokes();
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && !co.atEndOfFrame && co.resumeAt <= Time.time && co.resumeFrame <= frameCount)
					Step(co);
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.atEndOfFrame)
					Step(co);
			coroutines.RemoveAll(c => c.done);
			if (sceneToLoad is int index)
			{
				sceneToLoad = null;
				Print("SceneManager.LoadScene(" + index + ")");
				foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToArray())
					DestroyNow(go);
				LoadScene(index);
			}
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToArray())
			{
				destroys.Remove(d);
				DestroyNow(d.obj);
			}
			Input.EndFrame();
		}

		/// <summary>Destroys every object and clears the engine's and the stand-ins' state.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToArray())
				DestroyNow(go);
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			Output.Clear();
			sceneToLoad = null;
			Time.timeScale = 1f;
			Time.time = 0f;
			PlayerPrefs.DeleteAll();
			Random.state = new System.Random(0);
			Application.quitRequested = false;
			Heyzap.HZIncentivizedAd.Reset();
			UnityEngine.Purchasing.UnityPurchasing.approveNextPurchase = false;
			Firebase.Messaging.FirebaseMessaging.Reset();
		}

		static IEnumerable<MonoBehaviour> Live() =>
			objects.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.ToArray())
				.OfType<MonoBehaviour>().Where(m => m.enabled && m.awoken && !m.destroyed && m.gameObject.activeInHierarchy);

		internal static void Awaken(Component comp)
		{
			if (loading || comp.awoken || comp.destroyed)
				return;
			comp.awoken = true;
			Call(comp, "Awake", null);
			if (comp is Behaviour b && b.enabled && !comp.destroyed)
				Call(comp, "OnEnable", null);
		}

		internal static void ActivityChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now == wasActive)
				return;
			foreach (Component comp in Tree(go).ToArray())
			{
				if (now)
					Awaken(comp);
				else if (comp.awoken && comp is Behaviour b && b.enabled)
				{
					coroutines.ForEach(c => c.done |= ReferenceEquals(c.owner, comp));
					Call(comp, "OnDisable", null);
				}
			}
		}

		static IEnumerable<Component> Tree(GameObject go) =>
			go.components.Concat(go.transform.children.ToArray().SelectMany(c => Tree(c.gameObject)));

		internal static void ScheduleDestroy(Object obj, float t) => destroys.Add((obj, Time.time + t));

		static void DestroyNow(Object obj)
		{
			if (obj == null)
				return;
			if (!(obj is GameObject || obj is Component))
			{
				// An asset, such as a texture: it only stops existing.
				obj.destroyed = true;
				return;
			}
			GameObject go = obj as GameObject;
			bool whole = go is object;
			Component[] comps = whole ? Tree(go).ToArray() : new[] { (Component)obj };
			if (whole && go.activeInHierarchy)
				go.SetActive(false);
			else if (obj is Behaviour b && b.enabled && b.awoken && b.gameObject.activeInHierarchy)
				Call(b, "OnDisable", null);
			foreach (Component comp in comps)
			{
				if (comp.awoken)
					Call(comp, "OnDestroy", null);
				comp.destroyed = true;
				comp.gameObject.destroyed |= whole;
			}
			if (whole)
			{
				go.transform.parent?.children.Remove(go.transform);
				objects.RemoveAll(o => o.destroyed);
			}
			else
				((Component)obj).gameObject.components.Remove((Component)obj);
			invokes.RemoveAll(i => i.owner.destroyed);
			coroutines.ForEach(c => c.done |= c.owner.destroyed);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add((owner, method, Time.time + time, repeat));
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method) =>
			invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));

		static void RunInvokes()
		{
			while (true)
			{
				int next = invokes.FindIndex(i => i.due <= Time.time);
				if (next < 0)
					return;
				var inv = invokes[next];
				invokes.RemoveAt(next);
				if (inv.repeat >= 0)
					invokes.Add((inv.owner, inv.method, inv.due + Math.Max(inv.repeat, FrameTime), inv.repeat));
				if (Find(inv.owner.GetType(), inv.method, 0) == null)
					Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
				else
					Call(inv.owner, inv.method, null);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.atEndOfFrame = false;
			while (co.stack.Count > 0)
			{
				bool more;
				try { more = co.stack.Peek().MoveNext(); }
				catch (Exception e) { Report(e); co.done = true; return; }
				if (!more)
				{
					co.stack.Pop();
					continue;
				}
				object current = co.stack.Peek().Current;
				if (current is IEnumerator nested)
				{
					co.stack.Push(nested);
					continue;
				}
				co.resumeAt = current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
				co.resumeFrame = frameCount + 1;
				co.atEndOfFrame = current is WaitForEndOfFrame;
				return;
			}
			co.done = true;
		}

		static MethodInfo Find(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name + args), out MethodInfo found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
			return methods[(type, name + args)] = found;
		}

		/// <summary>Calls a magic method by name, public or not, if the class has it.</summary>
		internal static void Call(Component target, string name, object arg)
		{
			MethodInfo m = Find(target.GetType(), name, 1) is MethodInfo one && arg != null ? one : Find(target.GetType(), name, 0);
			if (m == null)
				return;
			try { m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		static void Report(Exception e) => Print(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
	}
}
