using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and empty PlayerPrefs, and fails on any exception the
/// game's code throws.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly List<string> Log = new List<string>();
	protected readonly List<string> exceptions = new List<string>();

	protected GameTest()
	{
		Engine.Reset();
		Application.logOutput = TextWriter.Null;
		Application.logMessageReceived = (message, stack, type) =>
		{
			Log.Add(message);
			if (type == LogType.Exception)
				exceptions.Add(message);
		};
	}

	public void Dispose()
	{
		Engine.Reset();
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	/// <summary>Loads one of the player's scenes and runs its first frame; with frames 1 its Starts are still to come.</summary>
	protected static void Play(string scene, int frames = 2)
	{
		Scenes.Register();
		SceneManager.LoadScene(scene);
		Commands.Frames(frames);
	}

	/// <summary>Loads the gameplay scene at a level, lets the objectives show and clicks to start it.</summary>
	protected static void StartLevel(int levelNo)
	{
		PlayerPrefs.SetInt("CurrentLevelNo", levelNo);
		Play("Scene_Gameplay");
		Run("wait 2.5", "click", "wait 0.1");
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Assert.Equal("", Commands.Run(command));
	}

	protected bool Logged(string text) { return Log.Any(l => l.Contains(text)); }
	protected int Count(string text) { return Log.Count(l => l.Contains(text)); }
	protected static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }
	protected static GameObject Go(string name) { return GameObject.Find(name); }
	protected static string TextOf(string name) { return Go(name).GetComponent<Text>().text; }
	protected static string Scene { get { return SceneManager.GetActiveScene().name; } }
	protected static Level ActiveLevel { get { return Find<LevelManager_ViewPresenter>()._active_Level; } }
	protected static Checkpoint ActiveCheckpoint { get { return ActiveLevel._checkpointManager._current_active_checkpoint; } }
	protected static bool OnScreen(string name) { return Go(name).transform.position == Scenes.Center; }
}
