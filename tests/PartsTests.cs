/*
 * Exercises game components inside a simulated engine: each test builds GameObjects, sets stick
 * axes, buttons, keys or saved values, advances time with Commands.Frames, then asserts on
 * transforms, the active scene, GUI labels or the log. The expected numbers treat thirty frames as
 * one second, so a speed of ten units per second moves ten units over Frames(30). Scenes are
 * registered with Engine.AddScene before being loaded by name or by build index. Near and
 * MainCamera are helpers shared by the tests.
 */
using System.Linq;
using System.Net.NetworkInformation;
using CnControls;
using CustomJoystick;
using Examples.Scenes.TouchpadCamera;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Copy._2D;
using _CustomUtilities;
using Xunit;
using Object = UnityEngine.Object;

public class PartsTests : GameTest
{
	/// <summary>
	/// Compares vectors by distance with a tolerance of 0.001, so float rounding from rotations and
	/// per-frame movement cannot fail an exact comparison; the failure message shows both values.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual); }

	static Camera MainCamera()
	{
		Camera camera = new GameObject("Camera").AddComponent<Camera>();
		// The tag is what makes this camera the one returned by Camera.main.
		camera.tag = "MainCamera";
		return camera;
	}

	[Fact]
	public void Saved_data_keeps_unlocked_levels_and_the_high_score_rising_the_best_time_lowest_and_scores_adding_up()
	{
		_DataManager data = new GameObject().AddComponent<_DataManager>();
		data.CurrentLevelNo = 4;
		data.RateUs = 1;
		data.LevelsUnlocked = 3;
		// A lower unlock count is ignored, so LevelsUnlocked stays at 3.
		data.LevelsUnlocked = 2;
		data.mPlayerScore = 50;
		// The player score also keeps the higher value, 50.
		data.mPlayerScore = 20;
		_DataManager.SetLevelHeadshots(2, 5);
		_DataManager.SetLevelBestTime(2, 80);
		// Best time keeps the lower time: 90 after 80 leaves 80.
		_DataManager.SetLevelBestTime(2, 90);
		_DataManager.SetLevelScore(2, 500);
		// Level scores add up: 500 + 200 gives the 700 asserted below.
		_DataManager.SetLevelScore(2, 200);
		Assert.Equal(4, data.CurrentLevelNo);
		Assert.Equal(1, data.RateUs);
		Assert.Equal(3, data.LevelsUnlocked);
		Assert.Equal(50, data.mPlayerScore);
		Assert.Equal(5, _DataManager.GetLevelHeadshots(2));
		Assert.Equal(80, _DataManager.GetLevelBestTime(2));
		Assert.Equal(700, _DataManager.GetLevelScore(2));
		// A faster time replaces the stored best.
		_DataManager.SetLevelBestTime(2, 70);
		Assert.Equal(70, _DataManager.GetLevelBestTime(2));
	}

	[Fact]
	public void A_persistent_singleton_is_found_or_created_once_kept_through_scene_loads_and_a_second_copy_destroyed()
	{
		Engine.AddScene("Empty", () => { });
		_EventManager first = new GameObject("Events").AddComponent<_EventManager>();
		// A second instance of the same singleton type must be destroyed within one frame.
		_EventManager second = new GameObject("Copy").AddComponent<_EventManager>();
		Assert.Same(first, _EventManager.Instance);
		Commands.Frames(1);
		// UnityEngine.Object converts to false once it has been destroyed.
		Assert.False(second);
		// Loading another scene checks that the first instance survives the unload.
		SceneManager.LoadScene("Empty");
		Commands.Frames(1);
		Assert.True(first);
		Assert.Same(first, _EventManager.Instance);

		// Instance creates a manager when none exists; the repeated access and the single-object
		// count show it is not created twice.
		_PauseManager created = _PauseManager.Instance;
		Assert.Same(created, _PauseManager.Instance);
		Assert.Single(Object.FindObjectsOfType<_PauseManager>());
	}

	class Pausable : IPausable
	{
		/// <summary>
		/// Counters show exactly how many times each callback ran.
		/// </summary>
		public int paused, resumed;
		public void OnGamePause() { paused++; }
		public void OnGameResume() { resumed++; }
	}

	[Fact]
	public void The_pause_manager_tells_registered_pausables_on_pause_and_resume_and_toggles_between_them()
	{
		var pausable = new Pausable();
		_PauseManager pause = _PauseManager.Instance;
		pause.AddToPause(pausable);
		pause.TogglePause();
		Assert.True(pause.isPaused);
		Assert.Equal(1, pausable.paused);
		pause.TogglePause();
		Assert.False(pause.isPaused);
		Assert.Equal(1, pausable.resumed);
		// After removal, a new Pause must not reach the pausable, so paused stays at 1.
		pause.RemoveFromPause(pausable);
		pause.Pause();
		Assert.Equal(1, pausable.paused);
	}

	[Fact]
	public void Async_loading_by_index_or_name_activates_at_once_or_when_the_key_goes_down()
	{
		Engine.AddScene("A", () => { });
		Engine.AddScene("B", () => { });
		// Index 1 is scene B in registration order; true activates it without waiting for the key.
		_SceneManager.Instance.LoadNewSceneAsychronous(1, KeyCode.Return, true);
		Commands.Frames(3);
		Assert.Equal("B", Scene);
		// With false, the loaded scene waits: ten frames later B is still active until Return is
		// pressed.
		_SceneManager.Instance.LoadNewSceneAsychronous("A", KeyCode.Return, false);
		Commands.Frames(10);
		Assert.Equal("B", Scene);
		Input.PressKey(KeyCode.Return);
		Commands.Frames(1);
		Assert.Equal("A", Scene);
	}

	[Fact]
	public void The_four_way_controller_moves_toward_the_closest_camera_relative_direction_and_a_tie_goes_to_the_earlier()
	{
		// A 90 degree yaw makes camera forward world +x and camera right world -z.
		MainCamera().transform.rotation = Quaternion.Euler(0, 90, 0);
		Transform mover = new GameObject().AddComponent<FourWayController>().transform;
		CnInputManager.SetAxis("Horizontal", 0.6f);
		// Stick (0.6, 0.8) is closest to camera forward, so the mover goes along world +x, one
		// unit over 30 frames.
		CnInputManager.SetAxis("Vertical", 0.8f);
		Commands.Frames(30);
		Near(new Vector3(1, 0, 0), mover.position);
		mover.position = Vector3.zero;
		CnInputManager.SetAxis("Horizontal", 0.5f);
		// An exact diagonal ties between forward and right; the earlier direction wins and still
		// gives +x.
		CnInputManager.SetAxis("Vertical", 0.5f);
		Commands.Frames(30);
		Near(new Vector3(1, 0, 0), mover.position);
	}

	[Fact]
	public void Rotate_camera_turns_its_origin_about_up_with_the_stick()
	{
		RotateCamera rotate = new GameObject().AddComponent<RotateCamera>();
		rotate.OriginTransform = new GameObject("Origin").transform;
		CnInputManager.SetAxis("Horizontal", 1);
		Commands.Frames(30);
		// Full stick for 30 frames turns the origin 15 degrees about y.
		Assert.Equal(15, rotate.OriginTransform.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void The_third_person_controller_moves_camera_relative_with_gravity()
	{
		MainCamera();
		ThidPersonExampleController controller = new GameObject().AddComponent<ThidPersonExampleController>();
		CnInputManager.SetAxis("Horizontal", 1);
		Commands.Frames(30);
		// Full right stick for 30 frames gives x of 10 while gravity drops y by 9.81, and the
		// controller turns to face its motion.
		Near(new Vector3(10, -9.81f, 0), controller.transform.position);
		Near(Vector3.right, controller.transform.forward);
	}

	[Fact]
	public void Platformer_control_hands_the_stick_and_one_jump_a_press_to_its_character()
	{
		Transform player = new GameObject().AddComponent<Platformer2DUserControl>().transform;
		CnInputManager.SetAxis("Horizontal", 0.5f);
		CnInputManager.PressButton("Jump");
		Commands.Frames(1);
		// After one frame, half stick at 5 units per second gives x of 5/30 and the jump puts y at
		// 2; the next frame adds x but no second jump, so one press yields one jump.
		Near(new Vector3(5 / 30f, 2, 0), player.position);
		Commands.Frames(1);
		Near(new Vector3(10 / 30f, 2, 0), player.position);
	}

	[Fact]
	public void The_restarter_reloads_the_scene_when_the_player_enters()
	{
		Engine.AddScene("Level", () => new GameObject("Restarter").AddComponent<Restarter>());
		SceneManager.LoadScene("Level");
		Commands.Frames(1);
		GameObject restarter = Go("Restarter");
		Collider2D other = new GameObject().AddComponent<Collider2D>();
		other.tag = "Enemy";
		// SendMessage calls the trigger handler directly; an Enemy tag must not restart the scene.
		restarter.SendMessage("OnTriggerEnter2D", other);
		Commands.Frames(1);
		Assert.True(restarter);
		other.tag = "Player";
		restarter.SendMessage("OnTriggerEnter2D", other);
		Commands.Frames(1);
		// The reload destroys the old Restarter, and the scene setup creates a new one with the
		// same name.
		Assert.False(restarter);
		Assert.NotNull(Go("Restarter"));
	}

	[Fact]
	public void The_billboard_faces_the_way_the_camera_looks()
	{
		Camera camera = MainCamera();
		// The billboard copies the camera's look direction, tilt included.
		camera.transform.rotation = Quaternion.Euler(20, 90, 0);
		Transform board = new GameObject().AddComponent<CameraFacingBillboard>().transform;
		Commands.Frames(1);
		Near(camera.transform.forward, board.forward);
	}

	[Fact]
	public void The_fps_display_shows_the_smoothed_frame_time_and_rate()
	{
		new GameObject().AddComponent<FPSDisplay>();
		Commands.Frames(60);
		// After 60 frames, the smoothed frame time settles at 33.3 ms, i.e. 30 fps, and is drawn
		// as the only label.
		Assert.Equal("33.3 ms (30 fps)", GUI.labels.Single().Key);
	}

	[Fact]
	public void The_screen_edge_collider_outlines_an_orthographic_cameras_view_and_refuses_a_perspective_one()
	{
		Camera camera = MainCamera();
		camera.transform.position = new Vector3(1, 2, -10);
		Vector2[] points = new GameObject().AddComponent<ScreenEdgeCollider>().GetComponent<EdgeCollider2D>().points;
		// Around the camera at (1, 2), half extents of 7.5 by 5 give x from -6.5 to 8.5 and y from
		// -3 to 7, listed as a closed loop that ends at its start.
		Assert.Equal(new[] { "(-6.5, -3.0)", "(-6.5, 7.0)", "(8.5, 7.0)", "(8.5, -3.0)", "(-6.5, -3.0)" }, points.Select(p => p.ToString()));
		camera.orthographic = false;
		// A perspective camera gets no edge collider, and the cause is logged.
		Assert.Null(new GameObject().AddComponent<ScreenEdgeCollider>().GetComponent<EdgeCollider2D>());
		Assert.True(Logged("Camera.main is not Orthographic"));
	}

	class Rig : PivotBasedCameraRig
	{
		/// <summary>
		/// Exposes the base rig's fields so the test can check what it found.
		/// </summary>
		public Transform Cam { get { return m_Cam; } }
		public Transform Pivot { get { return m_Pivot; } }
	}

	[Fact]
	public void The_pivot_camera_rig_finds_its_camera_and_the_pivot_above_it()
	{
		Rig rig = null;
		Engine.Build(() =>
		{
			rig = new GameObject("Rig").AddComponent<Rig>();
			var pivot = new GameObject("Pivot");
			pivot.transform.SetParent(rig.transform);
			new GameObject("Camera").AddComponent<Camera>().transform.SetParent(pivot.transform);
		});
		Assert.Equal("Camera", rig.Cam.name);
		Assert.Equal("Pivot", rig.Pivot.name);
	}

	[Fact]
	public void Utils_scale_reference_positions_to_the_screen_and_read_the_back_key_and_network()
	{
		Screen.SetResolution(1920, 1080, true);
		// At 1920x1080, the x reference 480 maps to 960 and the y reference 320 maps to 540.
		Assert.Equal(960, Utils.getX(480), 3);
		Assert.Equal(540, Utils.getY(320), 3);
		// getVector3 scales only x, by 32/27: 3 becomes 3.5556.
		Near(new Vector3(3.5556f, 4, 5), Utils.getVector3(new Vector3(3, 4, 5)));
		Transform t = new GameObject().transform;
		t.localScale = new Vector3(3, 1, 1);
		t.localPosition = new Vector3(6, 2, 0);
		// makeMultiresObject applies the same x factor to scale and position: 3 becomes 3.5556 and
		// 6 becomes 7.1111.
		Utils.makeMultiresObject(t);
		Near(new Vector3(3.5556f, 1, 1), t.localScale);
		Near(new Vector3(7.1111f, 2, 0), t.localPosition);
		Assert.False(new Utils().isBackKeyPressed());
		Input.PressKey(KeyCode.Escape);
		Assert.True(new Utils().isBackKeyPressed());
		// The internet check must agree with the system's network availability.
		Assert.Equal(NetworkInterface.GetIsNetworkAvailable(), Utils.isInternetConnected());
	}

	[Fact]
	public void The_last_activated_level_becomes_the_active_one()
	{
		LevelManager_ViewPresenter manager = null;
		Engine.Build(() =>
		{
			manager = new GameObject("Levels").AddComponent<LevelManager_ViewPresenter>();
			for (int i = 0; i < 3; i++)
				new GameObject("Level " + i).AddComponent<Level>().transform.SetParent(manager.transform);
		});
		// With no level activated, no active level is chosen.
		manager.Update_LevelViewPresenter();
		Assert.Null(manager._active_Level);
		manager.levels[0].isActivated = true;
		manager.levels[2].isActivated = true;
		// Levels 0 and 2 are both activated, and the later one in the list wins.
		manager.Update_LevelViewPresenter();
		Assert.Same(manager.levels[2], manager._active_Level);
	}

	[Fact]
	public void An_object_is_activated_after_the_delay()
	{
		_GameManager game = new GameObject().AddComponent<_GameManager>();
		GameObject later = new GameObject("Later");
		later.SetActive(false);
		game.StartCoroutine(game.Timer_To_Activate_Object(2, later));
		// Two seconds is 60 frames, so the object is still inactive after 59 frames and active by
		// 61.
		Commands.Frames(59);
		Assert.False(later.activeSelf);
		Commands.Frames(2);
		Assert.True(later.activeSelf);
	}
}
