// Stand-in for the rest of the UnityEngine runtime the scripts call: Time, Screen, Input,
// PlayerPrefs, Debug, Application, Camera, audio, Animator, GUI, Gizmos, colliders and the
// inspector attributes. Devices and the renderer stay plain: they log what they would do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
		/// <summary>
		/// The fullscreen argument is ignored here; Unity applies it to the window.
		/// </summary>
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public enum KeyCode { None = 0, Return = 13, Escape = 27 }

	/// <summary>A key or button is down or up for the one frame after the host presses or releases it.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly HashSet<int> mouseUp = new HashSet<int>();

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButtonUp(int button) { return mouseUp.Contains(button); }

		public static void PressKey(KeyCode key) { down.Add(key); }
		public static void ReleaseKey(KeyCode key) { up.Add(key); }
		public static void ReleaseMouseButton(int button) { mouseUp.Add(button); }

		internal static void EndFrame() { down.Clear(); up.Clear(); mouseUp.Clear(); }
	}

	/// <summary>Int and float values by key; Save writes them to PlayerPrefs.txt in the working directory.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(FileName))
						foreach (string[] p in File.ReadAllLines(FileName).Select(l => l.Split('\t')).Where(p => p.Length == 3))
							values[p[0]] = p[1] == "f" ? (object)float.Parse(p[2], CultureInfo.InvariantCulture) : int.Parse(p[2], CultureInfo.InvariantCulture);
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			File.WriteAllLines(FileName, Values.Select(kv => kv.Key + "\t" + (kv.Value is float ? "f" : "i") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
		}
	}

	public enum LogType { Error, Log, Exception }

	/// <summary>Writes each line to standard error, the player's log.</summary>
	public static class Debug
	{
		public static void Log(object message) { Write(message, LogType.Log); }
		public static void LogError(object message) { Write(message, LogType.Error); }
		public static void LogException(Exception e) { Write(e, LogType.Exception); }
		/// <summary>
		/// This does nothing here; Unity clears the developer console in development builds.
		/// </summary>
		public static void ClearDeveloperConsole() { }

		static void Write(object message, LogType type)
		{
			string text = message?.ToString() ?? "Null";
			Application.logOutput?.WriteLine((type == LogType.Log ? "" : type + ": ") + text);
			Application.logMessageReceived?.Invoke(text, "", type);
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static Action<string, string, LogType> logMessageReceived;
		/// <summary>Where Debug writes; the host's standard error unless a test silences it.</summary>
		public static TextWriter logOutput = Console.Error;

		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			// Nothing stops here, unlike Unity's Quit, which ends the player.
			Engine.quitRequested = true;
		}

		public static NetworkReachability internetReachability
		{
			// This never reports ReachableViaCarrierDataNetwork, which Unity gives on a mobile
			// data connection.
			get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		public static string loadedLevelName { get { return Engine.activeScene.name; } }
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
	}

	public sealed class AsyncOperation
	{
		internal int scene;
		public bool allowSceneActivation = true;
		public float progress;
		public bool isDone;
	}

	public enum FullScreenMovieControlMode { Hidden }

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode mode) { Debug.Log("Handheld.PlayFullScreenMovie: " + path); }
	}

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5, nearClipPlane = 0.3f;
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		float UnitsPerPixel { get { return orthographicSize * 2 / pixelHeight; } }

		/// <summary>
		/// This is always an unrotated orthographic projection, even with orthographic false or a
		/// rotated camera; Unity projects through the camera's full transform and uses perspective
		/// when orthographic is false.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(d.x / UnitsPerPixel + pixelWidth / 2f, d.y / UnitsPerPixel + pixelHeight / 2f, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return transform.position + new Vector3((p.x - pixelWidth / 2f) * UnitsPerPixel, (p.y - pixelHeight / 2f) * UnitsPerPixel, p.z);
		}
	}

	public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }
	public class Texture2D : Object { }
	public class Font : Object { public Font(string name) { this.name = name; } }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public void Play() { Debug.Log("AudioSource " + name + " plays " + clip?.name); }
		public void PlayOneShot(AudioClip c) { Debug.Log("AudioSource " + name + " plays once " + c?.name); }
	}

	/// <summary>Keeps its parameters; a trigger is a bool that stays set (no state machine consumes it).</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetTrigger(string trigger)
		{
			bools[trigger] = true;
			Debug.Log("Animator " + name + " trigger " + trigger);
		}

		public void SetBool(string key, bool value) { bools[key] = value; }
		public bool GetBool(string key) { return bools.TryGetValue(key, out bool v) && v; }
	}

	public enum TextAnchor { UpperLeft }

	public class GUIStyleState { public Color textColor = Color.black; }

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		/// <summary>The labels drawn this frame, with their colour.</summary>
		public static readonly List<KeyValuePair<string, Color>> labels = new List<KeyValuePair<string, Color>>();
		public static void Label(Rect position, string text, GUIStyle style) { labels.Add(new KeyValuePair<string, Color>(text, style.normal.textColor)); }
	}

	/// <summary>Drawn by the editor only; nothing is drawn here.</summary>
	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}

	public class Collider : Component { }
	public class Collider2D : Component { }
	public class EdgeCollider2D : Collider2D { public Vector2[] points = new Vector2[0]; }
	public class ParticleSystem : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class CharacterController : Collider
	{
		/// <summary>
		/// The object moves straight by motion with no collision, sliding or grounding, and nothing
		/// is returned; Unity's Move stops at colliders and returns CollisionFlags.
		/// </summary>
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height = 8) { } }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	/// <summary>Loads replace the scene at the end of the frame.</summary>
	public static class SceneManager
	{
		public static Scene GetActiveScene() { return Engine.activeScene; }
		public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }
		public static void LoadScene(int sceneBuildIndex) { LoadSceneAsync(sceneBuildIndex); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.RequestLoad(Engine.SceneIndex(sceneName)); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.RequestLoad(sceneBuildIndex); }
	}
}
