using UnityEngine;

namespace _CustomUtilities
{
	/// <summary>
	/// Persistent singletons are useful to persist data throughout scenes, for example score or lives, or leave it without going
	/// to another scene and coming back later.
	/// </summary>
	public class PersistentSingleton<T> : MonoBehaviour where T : Component
	{
		protected static T _instance;
		public static T Instance
		{
			get
			{
				// Uses an existing T first, and creates a new GameObject holding one only if the
				// scene has none.
				if (_instance == null)
				{
					_instance = FindObjectOfType<T>();
					if (_instance == null)
					{
						GameObject obj = new GameObject();
						_instance = obj.AddComponent<T>();
					}
				}
				return _instance;
			}
		}

		// Make sure to call base.Awake() in override if you need awake.
		protected virtual void Awake()
		{
			if (_instance == null)
			{
				_instance = this as T;
				DontDestroyOnLoad(transform.gameObject);
			}
			else
			{
				// A duplicate destroys its whole GameObject, so any other components on it go too.
				if (this != _instance)
					Destroy(this.gameObject);
			}
		}
	}
}
