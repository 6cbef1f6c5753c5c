// Stand-in for the Unity engine's player loop: the scene roots, lifecycle messages called by name on
// the most-derived class (Awake, OnEnable, Start, FixedUpdate, Update, OnDisable,
// OnDestroy), coroutines, Invoke, end-of-frame destruction and scene loading. Serialized fields get
// Unity's defaults when a component is made; a placeholder's null object fields get blank children.
// As Unity's UnitySynchronizationContext, an await in a script resumes in the frame loop after Update.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	internal static class Runtime
	{
		/// <summary>
		/// Each Tick advances time by exactly this much and runs FixedUpdate once, while Unity uses
		/// real elapsed time and runs FixedUpdate as often as its 0.02 s fixed step requires.
		/// </summary>
		internal const float FrameTime = 1f / 30f;
		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messageCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		internal static readonly List<Action> frameUpdaters = new List<Action>();
		internal static readonly List<Action> fixedUpdaters = new List<Action>();
		internal static readonly List<Action> resetters = new List<Action>();
		internal static string pendingScene;
		internal static AsyncOperation pendingOperation;
		internal static float time;
		internal static int frameCount;

		class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		internal static IEnumerable<GameObject> Roots() { return roots.Where(r => !r.destroyed).ToArray(); }

		internal static IEnumerable<GameObject> Walk(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
				foreach (GameObject g in Walk(child.gameObject))
					yield return g;
		}

		internal static void AddRoot(GameObject go) { if (!go.isAsset && !roots.Contains(go)) roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

		// Runs an engine-dispatched call as Unity does: an exception is logged and the frame goes on.
		internal static void Call(Action action)
		{
			SynchronizationContext previous = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(UnitySynchronizationContext.Instance);
			try { action(); }
			catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
			catch (Exception e) { Report(e); }
			finally { SynchronizationContext.SetSynchronizationContext(previous); }
		}

		static void Report(Exception e)
		{
			EngineHost.Exceptions.Add(e);
			Console.Error.WriteLine(e);
		}

		internal static MethodInfo FindMessage(Type type, string name, object arg = null)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0) return m;
					if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) return m;
				}
			return null;
		}

		static MethodInfo Lifecycle(Type type, string name)
		{
			if (!messageCache.TryGetValue(type, out var cache)) messageCache[type] = cache = new Dictionary<string, MethodInfo>();
			if (!cache.TryGetValue(name, out MethodInfo m))
			{
				m = null;
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0);
				cache[name] = m;
			}
			return m;
		}

		internal static void Send(MonoBehaviour mb, string name)
		{
			MethodInfo m = Lifecycle(mb.GetType(), name);
			if (m == null) return;
			Call(() =>
			{
				object result = m.Invoke(mb, null);
				// Any lifecycle message that returns an IEnumerator starts a coroutine here,
				// including Awake and Update, which Unity does not run as coroutines.
				if (result is IEnumerator routine) StartCoroutine(mb, routine);
			});
		}

		// ---- serialized fields ----

		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
			return IsSerializableType(f.FieldType);
		}

		static bool IsSerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (typeof(Delegate).IsAssignableFrom(t)) return false;
			// Jagged arrays such as int[][] and nested lists such as List<List<int>> pass as
			// serializable here, but Unity's serializer skips such nested containers.
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
			if (t.IsGenericType || t.IsInterface || t.IsAbstract) return false;
			return t.IsSerializable || (t.IsValueType && t.Assembly == typeof(Runtime).Assembly);
		}

		internal static void InitFields(Component c)
		{
			if (c.GetType().Assembly == typeof(Runtime).Assembly) return;
			foreach (FieldInfo f in Object.AllFields(c.GetType()))
			{
				if (!IsSerialized(f) || f.DeclaringType.Assembly == typeof(Runtime).Assembly) continue;
				if (f.GetValue(c) == null) f.SetValue(c, DefaultValue(f.FieldType, 0));
				if (c.gameObject.placeholder && f.GetValue(c) == null) FillFromPlaceholder(c, f);
			}
		}

		static object DefaultValue(Type t, int depth)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
			if (typeof(Object).IsAssignableFrom(t) || t.IsValueType || depth > 7) return null;
			object value = Activator.CreateInstance(t, true);
			foreach (FieldInfo f in Object.AllFields(t))
				if (IsSerialized(f) && f.GetValue(value) == null) f.SetValue(value, DefaultValue(f.FieldType, depth + 1));
			return value;
		}

		static void FillFromPlaceholder(Component c, FieldInfo f)
		{
			Type t = f.FieldType;
			if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t) || t.IsAbstract) return;
			if (t.Assembly != typeof(Runtime).Assembly && c.GetType().Assembly != typeof(Runtime).Assembly && FillDepth > 1) return;
			Transform child = c.transform.Find(f.Name);
			if (t == typeof(GameObject)) f.SetValue(c, child.gameObject);
			else if (typeof(Transform).IsAssignableFrom(t)) f.SetValue(c, child);
			else
			{
				Component existing = child.gameObject.components.FirstOrDefault(x => t.IsInstanceOfType(x));
				FillDepth++;
				try { f.SetValue(c, existing ?? child.gameObject.AddComponent(t)); }
				finally { FillDepth--; }
			}
		}

		static int FillDepth;

		// ---- activation ----

		internal static void Activate(GameObject go)
		{
			foreach (GameObject g in Walk(go).ToArray())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed)
					{
						if (!mb.awoken) Awaken(mb);
						else if (mb.enabled && !mb.enableCalled) Enable(mb);
					}
			}
		}

		internal static void Awaken(Component c)
		{
			if (!(c is MonoBehaviour mb) || mb.awoken) return;
			mb.awoken = true;
			behaviours.Add(mb);
			Send(mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy && !mb.enableCalled) Enable(mb);
		}

		internal static void Enable(MonoBehaviour mb)
		{
			mb.enableCalled = true;
			Send(mb, "OnEnable");
		}

		internal static void Disable(MonoBehaviour mb)
		{
			mb.enableCalled = false;
			Send(mb, "OnDisable");
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (GameObject g in Walk(go).ToArray())
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour mb && mb.enableCalled)
					{
						Disable(mb);
						StopCoroutines(mb);
					}
		}

		// ---- destruction ----

		internal static void QueueDestroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !obj.destroyed) pendingDestroy.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject go)
			{
				// As in Unity, the whole hierarchy is disabled before any of it is gone.
				Deactivate(go);
				foreach (GameObject g in Walk(go).Reverse().ToArray())
				{
					foreach (Component c in g.components.ToArray()) DestroyComponent(c);
					g.destroyed = true;
				}
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
				roots.Remove(go);
			}
			else if (obj is Transform t) DestroyNow(t.gameObject);
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c.owner.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb)
			{
				if (mb.enableCalled) Disable(mb);
				if (mb.awoken) Send(mb, "OnDestroy");
				StopCoroutines(mb);
				behaviours.Remove(mb);
			}
			c.destroyed = true;
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			Step(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines) if (co.owner == (object)owner) co.done = true;
		}

		static bool Waiting(Coroutine co)
		{
			object w = co.waitFor;
			if (w is WaitForSeconds s) return time + 1e-4f < s.until;
			if (w is CustomYieldInstruction c) return c.keepWaiting;
			if (w is AsyncOperation a) return !a.isDone;
			if (w is Coroutine other) return !other.done;
			return w is NextFrame && co.startFrame >= frameCount;
		}

		static void Step(Coroutine co)
		{
			try
			{
				while (co.stack.Count > 0 && !co.done)
				{
					IEnumerator top = co.stack.Peek();
					if (!top.MoveNext()) { co.stack.Pop(); continue; }
					object y = top.Current;
					if (y is CustomYieldInstruction) { co.waitFor = y; return; }
					if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
					if (y is WaitForSeconds s) s.until = time + s.seconds;
					co.waitFor = y is YieldInstruction ? y : NextFrame.Instance;
					co.startFrame = frameCount;
					return;
				}
			}
			catch (Exception e) { Report(e); }
			co.done = true;
		}

		sealed class NextFrame { public static readonly NextFrame Instance = new NextFrame(); }

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.owner.destroyed) { co.done = true; continue; }
				if (Waiting(co)) continue;
				Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
		{
			invokes.Add(new InvokeEntry { owner = owner, method = method, due = time + delay });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == (object)owner && i.method == method);
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry entry in invokes.ToArray())
			{
				if (!invokes.Contains(entry) || entry.due > time + 1e-4f) continue;
				invokes.Remove(entry);
				if (entry.owner.destroyed) continue;
				MethodInfo m = FindMessage(entry.owner.GetType(), entry.method);
				if (m == null) Debug.LogError("Trying to Invoke method: " + entry.owner.GetType().Name + "." + entry.method + " couldn't be called.");
				else Call(() => m.Invoke(entry.owner, m.GetParameters().Length == 0 ? null : new object[] { null }));
			}
		}

		// ---- the frame ----

		static IEnumerable<MonoBehaviour> Running()
		{
			return behaviours.ToArray().Where(mb => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy);
		}

		internal static void Tick()
		{
			frameCount++;
			time += FrameTime;
			for (int pass = 0; pass < 10; pass++)
			{
				MonoBehaviour[] pending = Running().Where(mb => !mb.started).ToArray();
				if (pending.Length == 0) break;
				foreach (MonoBehaviour mb in pending)
				{
					if (mb.started || mb.destroyed) continue;
					mb.started = true;
					Send(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in Running()) if (mb.started) Send(mb, "FixedUpdate");
			foreach (Action a in fixedUpdaters.ToArray()) Call(a);
			foreach (MonoBehaviour mb in Running()) if (mb.started) Send(mb, "Update");
			UnitySynchronizationContext.Instance.Execute();
			RunCoroutines();
			RunInvokes();
			foreach (Action a in frameUpdaters.ToArray()) Call(a);
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			Object[] destroying = pendingDestroy.ToArray();
			pendingDestroy.Clear();
			foreach (Object obj in destroying) DestroyNow(obj);
			if (pendingScene != null)
			{
				string scene = pendingScene;
				AsyncOperation op = pendingOperation;
				pendingScene = null;
				pendingOperation = null;
				foreach (GameObject root in Roots())
					if (!root.keepOnLoad) DestroyNow(root);
				SceneManagement.SceneManager.Activate(scene);
				if (op != null) op.isDone = true;
			}
		}

		internal static void Reset()
		{
			// An OnDestroy may make a new object (a singleton's GetInstance): destroy those too.
			for (int pass = 0; pass < 10 && roots.Count > 0; pass++)
				foreach (GameObject root in roots.ToArray()) DestroyNow(root);
			roots.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroy.Clear();
			pendingScene = null;
			pendingOperation = null;
			UnitySynchronizationContext.Instance.Clear();
			time = 0f;
			frameCount = 0;
			foreach (Action a in resetters.ToArray()) a();
		}
	}

	// The context scripts run under: what an await posts runs on the main thread in the next frame.
	internal sealed class UnitySynchronizationContext : SynchronizationContext
	{
		internal static readonly UnitySynchronizationContext Instance = new UnitySynchronizationContext();
		readonly Queue<KeyValuePair<SendOrPostCallback, object>> queue = new Queue<KeyValuePair<SendOrPostCallback, object>>();

		public override void Post(SendOrPostCallback d, object state)
		{
			lock (queue) queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
		}

		/// <summary>
		/// The callback runs at once on whatever thread calls, while Unity's Send does that only on
		/// the main thread and otherwise blocks until the main thread has run it.
		/// </summary>
		public override void Send(SendOrPostCallback d, object state) { d(state); }

		public override SynchronizationContext CreateCopy() { return this; }

		// Runs what was posted before this frame's turn; what those calls post waits for the next.
		internal void Execute()
		{
			KeyValuePair<SendOrPostCallback, object>[] due;
			lock (queue) { due = queue.ToArray(); queue.Clear(); }
			foreach (var entry in due) Runtime.Call(() => entry.Key(entry.Value));
		}

		internal void Clear() { lock (queue) queue.Clear(); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitFor;
		internal bool done;
		internal int startFrame;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds, until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}
}
