// The host program: does the part the Unity player would. It registers the scenes, loads the
// first, and turns commands typed one a line into frames, taps, keys, shots and triggers,
// until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	public static int Main()
	{
		// Register adds the scenes in build order, so index 0 here is Scene_Splash; one frame then
		// runs before any command is read.
		Scenes.Register();
		SceneManager.LoadScene(0);
		Commands.Frames(1);
		string line;
		// Both conditions are checked before each read, so a command that makes the game quit ends
		// the loop without reading another line, and end of input (ReadLine giving null) ends it
		// too.
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
		{
			string answer;
			try
			{
				answer = Commands.Run(line);
			}
			catch (Exception e)
			{
				// The game's code ran as from an engine callback, which logs what it throws.
				Debug.LogException(e);
				answer = "";
			}
			if (answer.Length > 0)
				Console.WriteLine(answer);
		}
		PlayerPrefs.Save();
		return 0;
	}
}

public static class Commands
{
	/// <summary>
	/// One frame is 1/30 s of game time, so a wait of 2 seconds runs 60 frames.
	/// </summary>
	public const int FramesPerSecond = 30;

	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quitRequested; i++)
			Engine.Frame(1f / FramesPerSecond);
	}

	/// <summary>Runs one command and says what the player should be told, if anything.</summary>
	public static string Run(string line)
	{
		// A null separator array splits on white space and empty entries are dropped, so a blank
		// line gives no words.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return "";
		// Verb and word count together choose the case: "wait 2" becomes "wait/2", while "wait" or
		// "wait 1 2" matches nothing and gets the unknown-command answer.
		switch (w[0] + "/" + w.Length)
		{
			case "wait/2":
				// Invariant culture reads "0.5" the same on any locale; 0.5 s gives Round(15) = 15
				// frames, and 0.01 s gives Round(0.3) = 0, so it runs no frame.
				if (!float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0)
					return "not a number of seconds: " + w[1];
				Frames((int)Math.Round(seconds * FramesPerSecond));
				return "";
			case "tap/2":
				return Tap(w[1]);
			case "click/1":
				Input.ReleaseMouseButton(0);
				Frames(1);
				return "";
			case "key/2":
				// Enum.TryParse also takes numbers, so "key 13" parses even if no KeyCode has that
				// value; None is refused. The key is down for one frame, then released for the
				// next.
				if (!Enum.TryParse(w[1], out KeyCode key) || key == KeyCode.None)
					return "no key " + w[1];
				Input.PressKey(key);
				Frames(1);
				Input.ReleaseKey(key);
				Frames(1);
				return "";
			case "shoot/3":
				TargetManager target = Object.FindObjectsOfType<TargetManager>().FirstOrDefault(t => t.name == w[1]);
				if (target == null)
					return "no target " + w[1] + " here";
				// IsDefined is needed because TryParse accepts any number, e.g. "7", which names
				// no shot type.
				if (!Enum.TryParse(w[2], out eShotType shot) || !Enum.IsDefined(typeof(eShotType), shot))
					return "no shot type " + w[2] + " (Headshot, Bodyshot or other)";
				target.Apply_Damage(shot);
				Frames(1);
				return "";
			case "damage/3":
				EnemyDamageManager enemy = Object.FindObjectsOfType<EnemyDamageManager>().FirstOrDefault(e => e.name == w[1]);
				if (enemy == null)
					return "no enemy " + w[1] + " here";
				if (!float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float amount))
					return "not an amount: " + w[2];
				enemy.Damage(amount);
				Frames(1);
				return "";
			case "pickup/2":
				return Pickup(w[1]);
			case "enter/2":
				return Trigger(w[1], "OnTriggerEnter", 1);
			case "exit/2":
				return Trigger(w[1], "OnTriggerExit", 1);
			case "stay/3":
				if (!float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float stay) || stay < 0)
					return "not a number of seconds: " + w[2];
				return Trigger(w[1], "OnTriggerStay", (int)Math.Round(stay * FramesPerSecond));
			case "show/1":
				return Show();
		}
		return "unknown command: " + line.Trim() + " (wait S, tap NAME, click, key NAME, shoot NAME TYPE, damage NAME N, pickup weapon|ammo, enter TAG, stay TAG S, exit TAG, show)";
	}

	/// <summary>A UI element is on screen while active and inside the screen; panels slid away are not.</summary>
	static bool OnScreen(Component c)
	{
		// Only the world position is tested, against 0..Screen.width and 0..Screen.height
		// inclusive: a panel at Scenes.Away (x 2400) fails, one at Center (480, 320) passes.
		Vector3 p = c.transform.position;
		return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
	}

	static string Tap(string name)
	{
		// Name and position together pick the button: RestartButton exists on both the
		// level-complete and game-over panels, and only the one on screen is found.
		Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name && OnScreen(b));
		if (button == null)
			return "no button " + name + " on screen";
		if (!button.interactable)
			return name + " can't be pressed";
		button.onClick.Invoke();
		Frames(1);
		return "";
	}

	/// <summary>The first-person asset's pickups count on the active checkpoint.</summary>
	static string Pickup(string item)
	{
		LevelManager_ViewPresenter levels = Object.FindObjectOfType<LevelManager_ViewPresenter>();
		Checkpoint checkpoint = levels == null || levels._active_Level == null ? null : levels._active_Level._checkpointManager._current_active_checkpoint;
		if (checkpoint == null)
			return "no checkpoint is active";
		if (item == "weapon")
			checkpoint._weaponPickedup++;
		else if (item == "ammo")
			checkpoint._ammoPickedup++;
		else
			return "nothing called " + item + " to pick up (weapon or ammo)";
		checkpoint.Update_Checkpoint();
		Frames(1);
		return "";
	}

	static string Trigger(string tag, string message, int frames)
	{
		CollisionDetectionManager player = Object.FindObjectOfType<CollisionDetectionManager>();
		if (player == null)
			return "the player is not in play";
		GameObject trigger = GameObject.FindGameObjectWithTag(tag);
		if (trigger == null)
			return "no trigger tagged " + tag + " here";
		// Enter and exit are sent once, before the frames. Stay is sent after each frame, and only
		// while the player component is alive and enabled and the trigger is active, so it stops
		// if either goes away.
		if (message != "OnTriggerStay")
			player.SendMessage(message, trigger.GetComponent<Collider>());
		for (int i = 0; i < frames && !Engine.quitRequested; i++)
		{
			Frames(1);
			if (message == "OnTriggerStay" && player && player.isActiveAndEnabled && trigger.activeInHierarchy)
				player.SendMessage(message, trigger.GetComponent<Collider>());
		}
		return "";
	}

	static string Show()
	{
		var s = new StringBuilder();
		// The scene and time scale come first. Each on-screen Text follows, with trailing newlines
		// cut, inner ones shown as " | " and any non-white colour added. Then come the on-screen
		// Buttons, then the GUI labels.
		s.Append("scene ").Append(SceneManager.GetActiveScene().name).Append(", time scale ").Append(Time.timeScale.ToString(CultureInfo.InvariantCulture));
		foreach (Component c in Object.FindObjectsOfType<Component>())
		{
			if (c is Text text && OnScreen(text))
				s.Append("\ntext ").Append(text.name).Append(": \"").Append(text.text.TrimEnd('\n').Replace("\n", " | ")).Append('"')
					.Append(text.color == Color.white ? "" : " (" + text.color + ")");
			else if (c is Button button && OnScreen(button))
				s.Append("\nbutton ").Append(button.name).Append(button.interactable ? "" : " (can't be pressed)");
		}
		foreach (var label in GUI.labels)
			s.Append("\nlabel ").Append(label.Key).Append(" (").Append(label.Value).Append(')');
		return s.ToString();
	}
}
