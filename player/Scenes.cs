// Builds the game's scenes in code, in build order, as the editor's scene files would: only the
// objects, components, names, tags and inspector references the scripts look up. Clips and fonts
// are blank named placeholders. The screen is 960 × 640; panels wait off screen at Away.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Center is the middle of the 960 × 640 screen and Away lies past its right edge at x 2400, so
	/// Program's OnScreen counts UI placed at Away as hidden.
	/// </summary>
	public static readonly Vector3 Center = new Vector3(480, 320), Away = new Vector3(2400, 320);

	/// <summary>
	/// There is one caption per level. The ten entries set the number of level buttons and of
	/// levels built, and level n shows Captions[n - 1].
	/// </summary>
	static readonly string[] Captions =
	{
		"Training ground", "The outpost", "Silent soldier", "Extraction", "Bomb squad",
		"Night patrol", "Harbour", "Bridgehead", "Stronghold", "Final stand"
	};

	/// <summary>
	/// Scenes are added in build order, so index 0, which Program loads first, is Scene_Splash; the
	/// lower-case splashscreen there is given the sceneName Scene_Logo.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("Scene_Splash", () => Add<splashscreen>("Splash", null).sceneName = "Scene_Logo");
		Engine.AddScene("Scene_Logo", () => Add<SplashScreen>("Logo", null));
		Engine.AddScene("Scene_MainMenu", MainMenu);
		Engine.AddScene("Scene_Gameplay", Gameplay);
	}

	/// <summary>
	/// Parenting keeps local values, and the position is set afterwards in world space, so a given
	/// position is absolute wherever the parent is.
	/// </summary>
	static GameObject Make(string name, Transform parent, Vector3? position = null)
	{
		var go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent, false);
		if (position.HasValue)
			go.transform.position = position.Value;
		return go;
	}

	static T Add<T>(string name, Transform parent, Vector3? position = null) where T : Component
	{
		return Make(name, parent, position).AddComponent<T>();
	}

	static Text Label(string name, Transform parent, string text = "")
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// Listeners run in the order given: PlayButton calls On_Play_Button_Pressed before
	/// Play_Button_Sound.
	/// </summary>
	static Button Tap(string name, Transform parent, params UnityAction[] onClick)
	{
		Button button = Add<Button>(name, parent);
		foreach (UnityAction action in onClick)
			button.onClick.AddListener(action);
		return button;
	}

	/// <summary>
	/// Each name becomes a new blank clip; only the names tell them apart.
	/// </summary>
	static AudioClip[] Clips(params string[] names) { return names.Select(n => new AudioClip(n)).ToArray(); }

	/// <summary>
	/// Both the menu and gameplay scenes use this set; the AudioSource goes on the same object as
	/// the sound manager.
	/// </summary>
	static void Managers(GameObject manager)
	{
		manager.AddComponent<_GameManager>();
		manager.AddComponent<_DataManager>();
		_SoundManager sound = manager.AddComponent<_SoundManager>();
		sound._soundManager_Audio_source = manager.AddComponent<AudioSource>();
		sound.menuSoundsList = Clips("MainMusic", "SelectionMusic", "GameplayMusic");
		sound.gameplaySoundsList = Clips("Bullet", "Shot", "Reload", "Bounce", "Knife", "Thud", "Grenade", "Hurt", "Goal");
		sound.Sfx_RadioCalls = Clips("RadioCall1", "RadioCall2", "RadioCall3");
		sound.Other_Sfx = Clips("OkSound", "SwipeSound", "CancelSound");
	}

	static void MainMenu()
	{
		// Unlike the gameplay manager, this object carries no tag; the menu adds its ad manager
		// here too.
		GameObject manager = Make("GameManager", null);
		Managers(manager);
		manager.AddComponent<_AdsManager>();
		MenuManager menu = Add<MenuManager>("MenuManager", null);
		menu._googlePlugin = menu.gameObject.AddComponent<GooglePlugin>();
		RewardedVideoManager video = Add<RewardedVideoManager>("RewardedVideoManager", null);

		Transform canvas = Make("Canvas", null).transform;
		// These two markers are also handed to the level-selection and info panels, so every menu
		// panel shares one on-screen and one away position.
		menu._sampleCanvasPosition = Make("CanvasPosition", canvas, Center).transform;
		menu._sampleAwayPosition = Make("AwayPosition", canvas, Away).transform;

		MainMenuViewPresenter main = menu._mainMenu_Panel = Add<MainMenuViewPresenter>("MainMenuPanel", canvas, Center);
		main.btnPlay = Tap("PlayButton", main.transform, menu.On_Play_Button_Pressed, menu.Play_Button_Sound);
		main._removeAds = Tap("RemoveAdsButton", main.transform, menu.Buy_Item, menu.Play_Button_Sound);
		main.btnMoreApps = Tap("MoreAppsButton", main.transform, menu.More_Apps, menu.Play_Button_Sound);

		// This panel starts at Center like the main panel, while the locked, exit and info panels
		// wait at Away.
		LevelSelection_ViewPresenter selection = menu._levelSelection_Panel = Add<LevelSelection_ViewPresenter>("LevelSelectionPanel", canvas, Center);
		Transform panel = selection.transform;
		selection.Level_Selection_Panel = selection.gameObject;
		selection._sampleCanvasPosition = menu._sampleCanvasPosition;
		selection._sampleAwayPosition = menu._sampleAwayPosition;
		selection.LevelObjectives = Captions;
		selection.btn_levels = new Button[Captions.Length];
		for (int i = 0; i < Captions.Length; i++)
		{
			// Each pass makes a copy so each lambda keeps its own index; capturing i itself would
			// give every button the final value 10.
			int level = i;
			selection.btn_levels[i] = Tap("LevelButton" + (i + 1), panel, () => selection.Select_Level(level), menu.Play_Button_Sound);
			// Only the first level is open at build time: tapping LevelButton2 answers that it
			// can't be pressed.
			selection.btn_levels[i].interactable = i == 0;
		}
		selection.btn_select = Tap("SelectButton", panel, selection.OnSelectPress, menu.Play_Button_Sound);
		// Back plays the reject sound instead of the play sound, as ExitNoButton does below;
		// LockedOkButton gets no sound at all.
		selection.btn_back = Tap("BackButton", panel, selection.On_Back_Pressed, () => menu.Reject_Button_Sound(true));
		selection.rewardedVideo = Tap("WatchVideoButton", panel, video.ShowVideo, menu.Play_Button_Sound);
		video.WatchVideoButton = selection.rewardedVideo.gameObject;
		video._levelSelectionPanel = selection;

		// This panel is a child of the selection panel but is placed at Away in world space, so it
		// stays off screen while its parent is shown.
		LevelInfoPanel_ViewPresenter info = selection._levelInfoPanel = Add<LevelInfoPanel_ViewPresenter>("LevelInfoPanel", panel, Away);
		info.text_levelCaption = Label("LevelCaption", info.transform);
		info.text_bestTime = Label("BestTime", info.transform);
		info.text_headshots = Label("Headshots", info.transform);
		info.text_score = Label("Score", info.transform);
		info._sampleInfoPanelCanvas = menu._sampleCanvasPosition;
		info._sampleInfoPanelAway = menu._sampleAwayPosition;

		selection.Level_Locked_Panel = Make("LockedPanel", canvas, Away);
		Label("LockedText", selection.Level_Locked_Panel.transform, "This level is locked");
		Tap("LockedOkButton", selection.Level_Locked_Panel.transform, selection.Ok_Pressed_LockedLevel);

		menu.Exit_Panel = Make("ExitPanel", canvas, Away);
		Label("ExitText", menu.Exit_Panel.transform, "Do you want to exit?");
		Tap("ExitYesButton", menu.Exit_Panel.transform, () => menu.Exit_Panel_Button_Pressed(true), menu.Play_Button_Sound);
		Tap("ExitNoButton", menu.Exit_Panel.transform, () => menu.Exit_Panel_Button_Pressed(false), () => menu.Reject_Button_Sound(true));

		// The loading image sits at Center from the start.
		menu.Loading_Image = Add<RawImage>("LoadingImage", canvas, Center);
		Label("LoadingText", menu.Loading_Image.transform, "Loading...");
	}

	static void Gameplay()
	{
		GameObject manager = Make("Manager", null);
		// The tag lets GameObject.FindGameObjectWithTag("Manager") reach the object that holds the
		// gameplay manager.
		manager.tag = "Manager";
		Managers(manager);
		_GameplayManager gameplay = manager.AddComponent<_GameplayManager>();
		manager.AddComponent<_AdsManager>();

		// The camera is tagged MainCamera, the tag Camera.main looks for.
		Add<Camera>("Main Camera", null, new Vector3(0, 1, -10)).tag = "MainCamera";

		ControllersManager controllers = Add<ControllersManager>("ControllersManager", null);
		// FPSPlayer, its view presenter and CollisionDetectionManager share one object under the
		// controllers manager. Program's trigger commands find the player through
		// CollisionDetectionManager.
		controllers._fpsPlayer = Add<FpsManager_ViewPresenter>("FPSPlayer", controllers.transform);
		controllers._fpsPlayer._fpsPlayer = controllers._fpsPlayer.gameObject.AddComponent<FPSPlayer>();
		controllers._fpsPlayer.gameObject.AddComponent<CollisionDetectionManager>();

		// The UI is built before the levels, and the ten levels go under one LevelManager,
		// numbered from 1.
		UI();

		LevelManager_ViewPresenter levels = gameplay.levelManagerViewPresenter = Add<LevelManager_ViewPresenter>("LevelManager", null);
		levels._googlePlugin = levels.gameObject.AddComponent<GooglePlugin>();
		for (int n = 1; n <= Captions.Length; n++)
			Level(levels.transform, n);
	}

	static void UI()
	{
		_UIController ui = Add<_UIController>("UI", null);
		Transform root = ui.transform;
		// One sound action, reused as the second listener of most buttons below.
		UnityAction sound = ui.Play_Button_Sound;
		ui._samplePanelPosition = Make("PanelPosition", root, Center).transform;
		ui._sampleAwayPosition = Make("AwayPosition", root, Away).transform;

		MainUI_ViewPresenter hud = ui.mainUI_panel = Add<MainUI_ViewPresenter>("HUD", root, Center);
		hud.gameObject.AddComponent<HUDViewPresenter>();
		hud.LevelText = Label("LevelName", hud.transform);
		hud.Timer_Text = Label("Timer", hud.transform);
		hud.btn_pauseButton = Tap("PauseButton", hud.transform, () => ui.Toggle_Pause(true), sound);

		// The complete and game-over panels both name their buttons RestartButton, MainMenuButton
		// and RemoveAdsButton. The tap command tells them apart only by which panel is on screen.
		LevelComplete_ViewPresenter passed = ui.levelPassed_panel = Add<LevelComplete_ViewPresenter>("LevelCompletePanel", root, Away);
		Label("LevelCompleteText", passed.transform, "Level Complete");
		passed.next_btn = Tap("NextButton", passed.transform, ui.Next_Level, sound);
		passed.restartLevel_btn = Tap("RestartButton", passed.transform, ui.Restart_Game_Ads, sound);
		passed.mainMenu_btn = Tap("MainMenuButton", passed.transform, ui.Main_Menu_Ads, sound);
		passed._removeAds = Tap("RemoveAdsButton", passed.transform, ui.Buy_Item, sound);

		Gameover_ViewPresenter failed = ui.gameOver_panel = Add<Gameover_ViewPresenter>("GameOverPanel", root, Away);
		Label("GameOverText", failed.transform, "Level Failed");
		failed.restartLevel_btn = Tap("RestartButton", failed.transform, ui.Restart_Game_Ads, sound);
		failed.mainMenu_btn = Tap("MainMenuButton", failed.transform, ui.Main_Menu_Ads, sound);
		failed._removeAds = Tap("RemoveAdsButton", failed.transform, ui.Buy_Item, sound);

		// The resume button is kept in no field; tapping it calls Toggle_Pause(false).
		ui.pause_panel = Add<PausePanel_ViewPresenter>("PausePanel", root, Away);
		ui.pause_panel._objectiveText = Label("PauseText", ui.pause_panel.transform, "Paused");
		Tap("ResumeButton", ui.pause_panel.transform, () => ui.Toggle_Pause(false), sound);

		ui.Rate_US_Panel = Add<RateUsPanel_ViewPresenter>("RateUsPanel", root, Away);
		Label("RateUsText", ui.Rate_US_Panel.transform, "Enjoying the game? Rate us!");
		Tap("RateUsButton", ui.Rate_US_Panel.transform, ui.RateUs, sound);
		Tap("LaterButton", ui.Rate_US_Panel.transform, ui.Rateus_Panel_Away, sound);

		// This panel is built at Center but switched inactive once its parts are wired, as the
		// cutscene panel is below.
		ObjectivePanel_ViewPresenter objectives = ui.Objective_Panel = Add<ObjectivePanel_ViewPresenter>("ObjectivePanel", root, Center);
		objectives.gameObject.AddComponent<AudioSource>();
		objectives._letterTypeSfx = new AudioClip("LetterType");
		objectives.text_caption = Label("Caption", objectives.transform);
		objectives.text_primaryObjective = Label("PrimaryObjectives", objectives.transform);
		objectives.text_secondaryObjective = Label("SecondaryObjectives", objectives.transform);
		// The field holds the label's GameObject, not the Text.
		objectives._pressKeyToContinue = Label("PressToContinue", objectives.transform, "Tap to continue").gameObject;
		Tap("ObjectiveOkButton", objectives.transform, ui.OK_Objective_Panel, sound);
		objectives.gameObject.SetActive(false);

		FpsPANEL_ViewPresenter fps = ui.Fps_Panel = Add<FpsPANEL_ViewPresenter>("FpsPanel", root, Center);
		fps._movementTouchControls = Make("MovementControls", fps.transform);
		fps._movementJoystick = Make("MovementJoystick", fps._movementTouchControls.transform);
		fps._touchpad = Make("Touchpad", fps._movementTouchControls.transform);
		// Each action button gets an Animator and no click listener.
		fps.btn_fire = ActionButton("FireButton", fps.transform);
		fps.btn_action = ActionButton("ActionButton", fps.transform);
		fps.btn_jump = ActionButton("JumpButton", fps.transform);
		fps.btn_crouch = ActionButton("CrouchButton", fps.transform);
		fps.btn_reload = ActionButton("ReloadButton", fps.transform);
		fps.btn_zoom = ActionButton("ZoomButton", fps.transform);
		fps._scorePromptText = Label("ScorePrompt", fps.transform);
		fps.objectivePanel = Make("TutorialPanel", fps.transform);
		TutorialUIManager tutorial = fps.objectivePanel.AddComponent<TutorialUIManager>();
		tutorial._objectivePanel = fps.objectivePanel;
		tutorial._objectiveText = Label("TutorialText", fps.objectivePanel.transform);
		Tap("TutorialOkButton", fps.objectivePanel.transform, tutorial.Objective_OK_Pressed, sound);
		fps._onScreenObjectives = Add<OnScreenObjectiveManager_ViewPresenter>("ObjectiveBanner", fps.transform);
		fps._onScreenObjectives._objectiveText = Label("BannerText", fps._onScreenObjectives.transform);
		fps._targetCountPanel = Add<targetCountPanel_ViewPresenter>("TargetCountPanel", fps.transform);
		fps._targetCountPanel._countText = Label("TargetCount", fps._targetCountPanel.transform);
		fps._progressBar = Make("ProgressBar", fps.transform);
		// A fill amount of 0 starts the progress bar empty.
		Add<Image>("ProgressFill", fps._progressBar.transform).fillAmount = 0;
		// Only SwitchButton calls Shift_Controller, and it plays no sound.
		Tap("SwitchButton", fps.transform, ui.Shift_Controller);

		CutscenePanel_ViewPresenter cutscene = ui._cutscenePanel = Add<CutscenePanel_ViewPresenter>("CutscenePanel", root, Center);
		cutscene.audio = cutscene.gameObject.AddComponent<AudioSource>();
		cutscene._typingSfx = new AudioClip("Typing");
		cutscene._dialogText = Label("DialogText", cutscene.transform);
		cutscene.gameObject.SetActive(false);

		ui._faderManager = Add<Fading>("Fader", root, Center);
		ui._faderManager.fader = ui._faderManager.gameObject.AddComponent<Image>();
		// A black Image goes on the fader object, which sits at Center over the UI.
		ui._faderManager.fader.color = Color.black;
	}

	static Button ActionButton(string name, Transform parent)
	{
		Button button = Tap(name, parent);
		button.gameObject.AddComponent<Animator>();
		return button;
	}

	/// <summary>Child 0 is the start position, child 1 the checkpoints, child 2 the objectives.</summary>
	static void Level(Transform parent, int n)
	{
		// Level n takes enum value n - 1: Level 3 becomes Level_3, whose value is 2.
		Level level = Add<Level>("Level " + n, parent);
		level._currentLevel = (eLevelSelect)(n - 1);
		level._audioSource = level.gameObject.AddComponent<AudioSource>();
		level._clockTickSound = new AudioClip("ClockTick");
		level._levelFailedSound = new AudioClip("LevelFailed");
		level._levelCompleteSound = new AudioClip("LevelComplete");
		// The objective is edited in place on the object the Level already holds.
		LevelObjective goal = level._levelObjectiveToAchieve;
		goal._captionObjective = Captions[n - 1];
		goal._primaryObjective = new[] { n == 3 ? "Take down the soldier" : "Shoot the enemy targets", "Reach the finish line" };
		goal._secondaryObjective = new[] { "Spare the friendlies and hostages" };

		// Children come in the order named above: StartPosition at x = 100 × n (Level 2 at 200),
		// then Checkpoints, then Objectives.
		Make("StartPosition", level.transform, new Vector3(100 * n, 0, 0)).transform.rotation = Quaternion.Euler(10, 90, 5);
		Transform checkpoints = Add<CheckpointManager_ViewPresenter>("Checkpoints", level.transform).transform;
		LevelObjectivesManager_ViewPresenter objectives = Add<LevelObjectivesManager_ViewPresenter>("Objectives", level.transform);
		// Two empty slots; the two ObjectiveManager children made next are not put into them here.
		objectives._levelObjectives = new ObjectiveManager[2];
		Add<ObjectiveManager>("Objective 1", objectives.transform);
		Add<ObjectiveManager>("Objective 2", objectives.transform);

		// Level 1 is the tutorial, with five steps timed 30 + 15 i (30, 45, 60, 75, 90). Only the
		// last is a finish line tagged Finish_Line; the rest are fetch steps tagged
		// Checkpoint_Trigger. The return skips targets, finish and cutscenes.
		if (n == 1)
		{
			level._levelType = eLevelType.Tutorial;
			// This replaces the primary objectives set above, for this level alone.
			goal._primaryObjective = new[] { "Learn to move", "Learn to jump, fire and zoom" };
			TutorialManager tutorial = level.gameObject.AddComponent<TutorialManager>();
			tutorial._tutorialObjectives = new[] { "Move with the stick", "Jump over the wall", "Walk to the range", "Fire at the target", "Zoom in on the target" };
			for (int i = 0; i < tutorial._tutorialObjectives.Length; i++)
			{
				bool last = i == tutorial._tutorialObjectives.Length - 1;
				Checkpoint(checkpoints, "Step " + (i + 1), last ? eCheckpointType.Finish_Line : eCheckpointType.Fetch_Weapon_N_Ammo, 30 + 15 * i,
					tutorial._tutorialObjectives[i], last ? "Finish_Line" : "Checkpoint_Trigger");
			}
			return;
		}

		// The timer is 25 + 5 n: level 2 gets 35, level 10 gets 75. Only level 5 gets a trigger,
		// tagged Bomb.
		Checkpoint targets = Checkpoint(checkpoints, "Targets", eCheckpointType.Target_Shoot, 25 + 5 * n, "Shoot the enemy targets", n == 5 ? "Bomb" : null);
		// Two to shoot, matching the two enemy targets; the friendly and the hostage stand among
		// them.
		targets._targetsToShoot = 2;
		Target(targets.transform, "Enemy1", eTargetType.Enemy);
		Target(targets.transform, "Enemy2", eTargetType.Enemy);
		Target(targets.transform, "Friendly", eTargetType.Friendly);
		Target(targets.transform, "Hostage", eTargetType.Hostage);
		// Level 2 alone adds a fetch checkpoint wanting one weapon and two ammo. It then adds a
		// base checkpoint whose trigger tag the enter command must spell exactly as written.
		if (n == 2)
		{
			Checkpoint fetch = Checkpoint(checkpoints, "Fetch", eCheckpointType.Fetch_Weapon_N_Ammo, 45, "Fetch the weapon and ammo");
			fetch._weaponToPickup = 1;
			fetch._ammoToPickup = 2;
			Checkpoint(checkpoints, "Base", eCheckpointType.Secure_The_Base, 60, "Secure the base", "Srcure_The_Base_Trigger");
		}
		// Every non-tutorial level ends with a finish checkpoint, timer 90, tagged Finish_Line.
		Checkpoint(checkpoints, "Finish", eCheckpointType.Finish_Line, 90, "Reach the finish line", "Finish_Line");

		if (n == 3 || n == 4)
		{
			// Level 3 opens with a cutscene and level 4 ends with one. The cutscene's objective is
			// the first primary line, which is "Take down the soldier" for level 3.
			level._hasStartingCutscene = n == 3;
			level._hasEndingCutscene = n == 4;
			Add<CutSceneManager_ViewPresenter>("Cutscene", level.transform)._cutSceneObjective = goal._primaryObjective[0];
		}
		if (n == 3)
		{
			// One enemy, a soldier the damage command reaches by the name Soldier.
			goal._enemies = 1;
			Add<EnemyDamageManager>("Soldier", level.transform)._opponentType = eTargetType.Enemy;
		}
	}

	/// <summary>Child 0 holds its ObjectiveManager; a trigger, when given, follows it.</summary>
	static Checkpoint Checkpoint(Transform manager, string name, eCheckpointType type, int timer, string objective, string triggerTag = null)
	{
		Checkpoint checkpoint = Add<Checkpoint>(name, manager);
		checkpoint._checkpointType = type;
		checkpoint._checkpointTimer = timer;
		checkpoint._checkpointObjective = objective;
		// Only target and base checkpoints get an AudioSource.
		if (type == eCheckpointType.Target_Shoot || type == eCheckpointType.Secure_The_Base)
			checkpoint.gameObject.AddComponent<AudioSource>();
		// Child 0 is the ObjectiveManager. A trigger, when asked for, becomes child 1, named and
		// tagged with the same string and given a Collider.
		Add<ObjectiveManager>("Objective", checkpoint.transform);
		if (triggerTag != null)
		{
			GameObject trigger = Make(triggerTag, checkpoint.transform);
			trigger.tag = triggerTag;
			trigger.AddComponent<Collider>();
		}
		return checkpoint;
	}

	static void Target(Transform checkpoint, string name, eTargetType type)
	{
		// Every target gets the same values, _liftTime 2 and _dropTime 20, and a Board child after
		// its components.
		TargetManager target = Add<TargetManager>(name, checkpoint);
		target.gameObject.AddComponent<Animator>();
		target.gameObject.AddComponent<AudioSource>();
		target._targetType = type;
		target._liftTime = 2;
		target._dropTime = 20;
		target._targetHit = new AudioClip("TargetHit");
		target._wrongHit = new AudioClip("WrongHit");
		target.myFont = new Font("ScoreFont");
		Make("Board", target.transform);
	}
}
