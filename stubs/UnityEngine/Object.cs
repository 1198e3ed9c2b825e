// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with Unity's null semantics, the hierarchy, components, activation and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool _destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a._destroyed, bNull = b is null || b._destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is null ? _destroyed : ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public static implicit operator bool(Object o) { return !(o is null) && !o._destroyed; }

		public static void Destroy(Object o)
		{
			if (!(o is null) && !Engine.destroyQueue.Contains(o))
				Engine.destroyQueue.Add(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (!(go is null))
				go.transform.root.gameObject._keep = true;
		}

		/// <summary>Active objects only, in creation order.</summary>
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.objects.Where(go => go.activeInHierarchy && !go._destroyed)
				.SelectMany(go => go._components.OfType<T>()).Where(c => !c._destroyed).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _active = true, _keep;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { _gameObject = this };
			_components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && (transform._parent is null || transform._parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (_active == value || _destroyed)
				return;
			bool was = activeInHierarchy;
			_active = value;
			if (!was && activeInHierarchy)
				Engine.Activate(this);
			else if (was && !activeInHierarchy)
				Engine.Deactivate(this);
		}

		/// <summary>
		/// Any string is accepted and compared here; Unity throws for a tag that is not defined in
		/// the project.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		public T GetComponent<T>()
		{
			foreach (Component c in _components)
				if (c is T t && !c._destroyed)
					return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			return _components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c._destroyed);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>Adds the [RequireComponent] types first; Awake and OnEnable run at once on an active object.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null)
					AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(type);
			c._gameObject = this;
			Serializer.Fill(c, 0);
			_components.Add(c);
			if (c is MonoBehaviour mb)
			{
				Engine.behaviours.Add(mb);
				if (activeInHierarchy && !Engine.building)
					Engine.Enable(mb);
			}
			return c;
		}

		/// <summary>
		/// This sends even to an inactive object, while Unity sends no messages to inactive
		/// objects.
		/// </summary>
		public void SendMessage(string methodName, object value = null) { Engine.Send(this, methodName, value, true); }
		public void SendMessageUpwards(string methodName, object value = null) { transform.SendMessageUpwards(methodName, value); }

		public static GameObject Find(string name)
		{
			// Only the whole name matches here; Unity also reads a '/' in the name as a path
			// through the hierarchy.
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy && !g._destroyed);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy && !g._destroyed);
		}
	}

	public class Component : Object
	{
		internal GameObject _gameObject;
		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject.transform; } }
		public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }
		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }
		public bool CompareTag(string t) { return _gameObject.tag == t; }

		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }

		/// <summary>This object first, then its children depth first; active objects only.</summary>
		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found)
		{
			if (!t.gameObject.activeInHierarchy)
				return;
			foreach (Component c in t.gameObject._components)
				if (c is T x && !c._destroyed)
					found.Add(x);
			foreach (Transform child in t._children)
				Collect(child, found);
		}

		/// <summary>This object, then its ancestors.</summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; !(t is null); t = t._parent)
			{
				// Inactive objects are searched too, whereas Unity's GetComponentInParent skips
				// components on inactive objects by default.
				T c = t.gameObject.GetComponent<T>();
				if (c != null)
					return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName, object value = null) { Engine.Send(_gameObject, methodName, value, true); }

		/// <summary>This object, then each ancestor; an error is logged when no method answers.</summary>
		public void SendMessageUpwards(string methodName, object value = null)
		{
			bool received = false;
			for (Transform t = transform; !(t is null); t = t._parent)
				received |= Engine.Send(t.gameObject, methodName, value, false);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// The stub has no enabled flag, so this is only activeInHierarchy; Unity also requires the
		/// behaviour to be enabled.
		/// </summary>
		public bool isActiveAndEnabled { get { return gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken, _onEnabled, _started;

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName); }

		/// <summary>Runs the routine at once up to its first yield.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// The coroutine starts even on an inactive object; Unity refuses with an error when
			// the object is inactive.
			var c = new Coroutine { owner = this, routine = routine };
			if (Engine.Step(c))
				Engine.coroutines.Add(c);
			return c;
		}
	}

	/// <summary>World position is the parent's world position plus the local one; rotations compose.</summary>
	public class Transform : Component
	{
		internal Transform _parent;
		internal readonly List<Transform> _children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return _parent; } }
		public Transform root { get { return _parent is null ? this : _parent.root; } }
		public int childCount { get { return _children.Count; } }
		public Transform GetChild(int index) { return _children[index]; }

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 world = position;
			_parent?._children.Remove(this);
			_parent = p;
			p?._children.Add(this);
			// Only the world position is kept; Unity also keeps the world rotation and scale when
			// worldPositionStays is true.
			if (worldPositionStays)
				position = world;
		}

		public Vector3 position
		{
			// The parent's rotation and scale are ignored here, unlike Unity, which rotates and
			// scales the local position by them.
			get { return _parent is null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent is null ? value : value - _parent.position; }
		}

		public Quaternion rotation
		{
			get { return _parent is null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }

		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int yieldedFrame;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
