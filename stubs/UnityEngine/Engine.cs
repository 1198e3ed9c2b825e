// Stand-in for Unity's player loop: lifecycle, frames, Invoke, coroutines, messages, deferred
// Destroy and scene loading. Engine is the host's own hook: it registers scenes, runs frames
// and clears everything between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool building;
		internal static double time;
		internal static int frameCount;
		internal static Scene activeScene = new Scene { name = "", buildIndex = -1 };

		/// <summary>Set by Application.Quit; the host ends when it sees it.</summary>
		public static bool quitRequested;

		/// <summary>Registers a scene in build order with the code that builds its objects.</summary>
		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		internal static int SceneIndex(string name)
		{
			int i = scenes.FindIndex(s => s.Key == name);
			if (i < 0)
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			return i;
		}

		internal static AsyncOperation RequestLoad(int index)
		{
			var op = new AsyncOperation { scene = index };
			if (index >= 0 && index < scenes.Count)
				loads.Add(op);
			return op;
		}

		/// <summary>One frame of step seconds of real time, in Unity's order.</summary>
		public static void Frame(float step = 1f / 30f)
		{
			frameCount++;
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			RunStarts();
			ForEachStarted("Update");
			foreach (Invocation inv in invokes.ToArray())
			{
				if (!invokes.Contains(inv) || inv.due > time + 1e-6)
					continue;
				if (inv.rate < 0)
					invokes.Remove(inv);
				else
					inv.due += inv.rate;
				if (!inv.target._destroyed && !Send(inv.target, inv.method, null))
					Debug.LogError("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
			}
			foreach (Coroutine c in coroutines.ToArray())
				if (coroutines.Contains(c) && c.yieldedFrame < frameCount && c.resumeAt <= time + 1e-6 && !Step(c))
					coroutines.Remove(c);
			// FixedUpdate runs exactly once each frame here, after Update, Invoke and coroutines,
			// whatever the step is; Unity runs it on its own fixed timestep, zero or more times
			// per frame, before Update.
			ForEachStarted("FixedUpdate");
			ForEachStarted("LateUpdate");
			GUI.labels.Clear();
			// OnGUI is called once per frame here, while Unity calls it once for each GUI event,
			// so at least a layout and a repaint call every frame.
			ForEachStarted("OnGUI");
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
			LoadPendingScene();
			Input.EndFrame();
			CnControls.CnInputManager.EndFrame();
		}

		static void RunStarts()
		{
			for (int i = 0; i < pendingStart.Count; i++)
			{
				MonoBehaviour mb = pendingStart[i];
				if (mb._destroyed || mb._onEnabled)
				{
					pendingStart.RemoveAt(i--);
					if (!mb._destroyed)
					{
						mb._started = true;
						Call(mb, "Start");
					}
				}
			}
		}

		static void ForEachStarted(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb._started && mb._onEnabled && !mb._destroyed)
					Call(mb, message);
		}

		static void LoadPendingScene()
		{
			AsyncOperation load = null;
			foreach (AsyncOperation op in loads.ToArray())
			{
				if (op.allowSceneActivation)
				{
					loads.Remove(op);
					op.progress = 1f;
					op.isDone = true;
					load = op;
				}
				else
					op.progress = 0.9f;
			}
			if (load == null)
				return;
			foreach (GameObject go in objects.ToArray())
				if (go.transform._parent is null && !go._keep)
					DestroyNow(go);
			activeScene = new Scene { name = scenes[load.scene].Key, buildIndex = load.scene };
			Build(scenes[load.scene].Value);
		}

		/// <summary>Builds objects with their lifecycle held, then activates the new roots in order.</summary>
		public static void Build(Action build)
		{
			int first = objects.Count;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject go in objects.Skip(first).ToArray())
				if (go.transform._parent is null && go.activeInHierarchy)
					Activate(go);
		}

		/// <summary>Destroys everything, kept objects too, and clears time, input and PlayerPrefs.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform._parent is null)
					DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			pendingStart.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			loads.Clear();
			scenes.Clear();
			DG.Tweening.DOTween.tweens.Clear();
			GUI.labels.Clear();
			Input.EndFrame();
			CnControls.CnInputManager.Clear();
			PlayerPrefs.DeleteAll();
			time = 0;
			frameCount = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Screen.SetResolution(960, 640, true);
			quitRequested = false;
			activeScene = new Scene { name = "", buildIndex = -1 };
		}

		internal static void Enable(MonoBehaviour mb)
		{
			if (building)
				return;
			if (!mb._awoken)
			{
				mb._awoken = true;
				Call(mb, "Awake");
			}
			if (mb._destroyed || mb._onEnabled || !mb.gameObject.activeInHierarchy)
				return;
			mb._onEnabled = true;
			Call(mb, "OnEnable");
			if (!mb._started && !pendingStart.Contains(mb))
				pendingStart.Add(mb);
		}

		static void Disable(MonoBehaviour mb)
		{
			if (!mb._onEnabled)
				return;
			mb._onEnabled = false;
			Call(mb, "OnDisable");
		}

		/// <summary>Its own components first, then each child still active at that moment.</summary>
		internal static void Activate(GameObject go)
		{
			if (building)
				return;
			foreach (Component c in go._components.ToArray())
				if (c is MonoBehaviour mb && go.activeInHierarchy)
					Enable(mb);
			foreach (Transform child in go.transform._children.ToArray())
				if (child.gameObject.activeInHierarchy)
					Activate(child.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go._components.ToArray())
				if (c is MonoBehaviour mb)
				{
					Disable(mb);
					coroutines.RemoveAll(r => r.owner == mb);
				}
			foreach (Transform child in go.transform._children.ToArray())
				if (child.gameObject._active)
					Deactivate(child.gameObject);
		}

		static void DestroyNow(Object o)
		{
			if (o._destroyed)
				return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform._children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go._components.ToArray())
					DestroyNow(c);
				go.transform._parent?._children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour mb)
				{
					Disable(mb);
					if (mb._awoken)
						Call(mb, "OnDestroy");
					behaviours.Remove(mb);
					invokes.RemoveAll(i => i.target == mb);
					coroutines.RemoveAll(r => r.owner == mb);
				}
				c.gameObject._components.Remove(c);
			}
			o._destroyed = true;
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
		{
			invokes.Add(new Invocation { target = target, method = method, due = time + delay, rate = rate });
		}

		/// <summary>Steps a coroutine; false once it has ended.</summary>
		internal static bool Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				return false;
			}
			c.yieldedFrame = frameCount;
			// Only WaitForSeconds delays the resume here; any other yielded value, a nested
			// Coroutine too, resumes on the next frame, whereas Unity waits for a yielded
			// Coroutine to finish.
			c.resumeAt = c.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
			return true;
		}

		static MethodInfo Find(Type type, string name, int args)
		{
			string key = type.FullName + "." + name + "/" + args;
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
				methods[key] = m;
			}
			return m;
		}

		static void Call(MonoBehaviour mb, string message)
		{
			MethodInfo m = Find(mb.GetType(), message, 0);
			if (m != null)
				Run(mb, m, new object[0]);
		}

		static void Run(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				if (m.Invoke(mb, args) is IEnumerator routine)
					mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		/// <summary>Calls the method on every behaviour of the object, widening an int to a float; false when none has it.</summary>
		internal static bool Send(GameObject go, string method, object value, bool requireReceiver)
		{
			bool received = false;
			foreach (Component c in go._components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb._destroyed)
					continue;
				received |= Send(mb, method, value);
			}
			if (!received && requireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
			return received;
		}

		static bool Send(MonoBehaviour mb, string method, object value)
		{
			MethodInfo m = Find(mb.GetType(), method, 1);
			if (m != null)
			{
				Type p = m.GetParameters()[0].ParameterType;
				Run(mb, m, new[] { value != null && !p.IsInstanceOfType(value) ? Convert.ChangeType(value, p) : value });
				return true;
			}
			m = Find(mb.GetType(), method, 0);
			if (m != null)
				Run(mb, m, new object[0]);
			return m != null;
		}
	}

	internal sealed class Invocation
	{
		internal MonoBehaviour target;
		internal string method;
		internal double due;
		internal float rate;
	}

	/// <summary>What Unity's serializer gives a new component's empty serialized fields.</summary>
	internal static class Serializer
	{
		internal static void Fill(object o, int depth)
		{
			for (Type t = o.GetType(); t != null && t.Assembly != typeof(Serializer).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetValue(o) != null)
						continue;
					Type ft = f.FieldType;
					if (ft == typeof(string))
						f.SetValue(o, "");
					else if (ft.IsArray)
						f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
						f.SetValue(o, Activator.CreateInstance(ft));
					else if (ft.IsClass && (ft.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft) && depth < 5)
					{
						object inner = Activator.CreateInstance(ft);
						Fill(inner, depth + 1);
						f.SetValue(o, inner);
					}
				}
		}
	}
}
