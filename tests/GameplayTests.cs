/*
 * Tests of the gameplay scene, each seeding saved state through PlayerPrefs, loading the scene
 * with Play or StartLevel and driving it with text commands such as wait, click, shoot, enter,
 * stay, pickup, tap and damage, each of which must return an empty string. The saved
 * CurrentLevelNo is a zero-based index, so 1 loads the object named "Level 2". Checks read objects
 * found by name, the shared Log of messages, saved values through _DataManager, and
 * Time.timeScale. Values that the scene's Starts read are set either before Play or after a
 * one-frame Play.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
	/// <summary>
	/// Used here on level indexes 5 and 9, whose finish line follows the two targets; on index 1
	/// Fetch and Base checkpoints lie in between.
	/// </summary>
	static void PassLevel() { Run("shoot Enemy1 Headshot", "shoot Enemy2 Headshot", "enter Finish_Line", "wait 0.5"); }
	/// <summary>
	/// Three hostage hits leave the level running and the fourth fails it; the 1.5 s wait lets the
	/// fail sound and game over panel come up.
	/// </summary>
	static void FailLevel() { Run("shoot Hostage other", "shoot Hostage other", "shoot Hostage other", "shoot Hostage other", "wait 1.5"); }

	[Fact]
	public void The_saved_level_loads_and_its_panel_types_the_objectives_before_a_click_starts_it()
	{
		PlayerPrefs.SetInt("CurrentLevelNo", 1);
		Play("Scene_Gameplay");
		// Exactly one of the level objects is left active.
		Assert.Equal("Level 2", ActiveLevel.name);
		Assert.Single(Find<LevelManager_ViewPresenter>().levels, l => l.gameObject.activeSelf);
		Assert.Equal("The outpost", TextOf("Caption"));
		Assert.Equal("Shoot the enemy targets\nReach the finish line\n", TextOf("PrimaryObjectives"));
		Assert.Equal("", TextOf("SecondaryObjectives"));
		Assert.NotNull(Go("Objective 1"));
		Assert.Null(Go("Objective 2"));
		// A click 0.6 s in brings up the secondary objectives without starting the level, so no
		// checkpoint is active; a click 1.5 s later starts it and destroys the panel.
		Run("wait 0.6", "click");
		Assert.Equal("Spare the friendlies and hostages\n", TextOf("SecondaryObjectives"));
		Assert.Null(ActiveCheckpoint);
		Run("wait 1.5", "click");
		Assert.Equal("Targets", ActiveCheckpoint.name);
		Assert.Null(Go("ObjectivePanel"));
	}

	[Fact]
	public void In_debug_mode_the_inspectors_level_loads_instead_of_the_saved_one()
	{
		PlayerPrefs.SetInt("CurrentLevelNo", 1);
		// With one frame the Starts that pick the level have not run, so the debug choice set now
		// wins over the saved index 1.
		Play("Scene_Gameplay", 1);
		_GameplayManager gameplay = Find<_GameplayManager>();
		gameplay.Debug_Mode = true;
		gameplay.selectLevel = eLevelSelect.Level_6;
		Run("wait 0.1");
		Assert.Equal("Level 6", ActiveLevel.name);
		Assert.Single(Find<LevelManager_ViewPresenter>().levels, l => l.gameObject.activeSelf);
	}

	[Fact]
	public void Starting_a_level_turns_on_its_first_checkpoint_places_the_player_and_plays_a_radio_call()
	{
		PlayerPrefs.SetInt("CurrentLevelNo", 1);
		Play("Scene_Gameplay");
		Assert.Null(Go("ProgressBar"));
		Assert.Null(Go("TargetCountPanel"));
		Assert.Null(Go("TutorialPanel"));
		Assert.Null(Go("FPSPlayer"));
		Run("wait 2.5", "click");
		Transform player = Go("FPSPlayer").transform;
		// The Euler angles are compared to three decimal places because they come back from the
		// rotation as floats.
		Assert.Equal(new Vector3(200, 0, 0), player.position);
		Assert.Equal(10, player.rotation.eulerAngles.x, 3);
		Assert.Equal(90, player.rotation.eulerAngles.y, 3);
		Assert.Equal(0, player.rotation.eulerAngles.z, 3);
		Assert.Equal("Targets", ActiveCheckpoint.name);
		Assert.Equal("Level 2", TextOf("LevelName"));
		Assert.True(Logged("Level 2 plays once RadioCall1"));
		Assert.NotNull(Go("FireButton"));
		Assert.Null(Go("ProgressBar"));
	}

	[Fact]
	public void The_checkpoint_timer_counts_down_turns_red_in_the_last_ten_seconds_and_fails_the_level_after_zero()
	{
		StartLevel(1);
		Text timer = Go("Timer").GetComponent<Text>();
		// The waits straddle whole seconds: 23.4 s later the display reads 00:11, still white, and
		// one more second brings 00:10, inside the last ten seconds, where it turns red and
		// punches its scale.
		Assert.Equal("00:34", timer.text);
		Run("wait 23.4");
		Assert.Equal("00:11", timer.text);
		Assert.Equal(Color.white, timer.color);
		Run("wait 1");
		Assert.Equal("00:10", timer.text);
		Assert.Equal(Color.red, timer.color);
		Assert.True(Logged("DOPunchScale Timer"));
		// Eleven more seconds already show 00:00 without a failure; the fail sound comes only
		// within a further second, so failure follows the display reaching zero rather than
		// coinciding with it.
		Run("wait 11");
		Assert.Equal("00:00", timer.text);
		Assert.False(Logged("plays LevelFailed"));
		Run("wait 1");
		Assert.True(Logged("plays LevelFailed"));
	}

	[Fact]
	public void Targets_pop_up_after_their_lift_time_and_drop_after_their_drop_time_unless_hit()
	{
		StartLevel(1);
		Animator enemy1 = Go("Enemy1").GetComponent<Animator>(), enemy2 = Go("Enemy2").GetComponent<Animator>();
		Assert.False(enemy1.GetBool("PopTarget"));
		Run("wait 2");
		Assert.True(enemy1.GetBool("PopTarget"));
		// Enemy1, never hit, has not dropped 19 s after this and drops within one more second,
		// left with no child objects; Enemy2, hit now, shows TargetShot and never gets DropTarget.
		Run("shoot Enemy2 Bodyshot", "wait 19");
		Assert.False(enemy1.GetBool("DropTarget"));
		Run("wait 1");
		Assert.True(enemy1.GetBool("DropTarget"));
		Assert.Equal(0, enemy1.transform.childCount);
		Assert.True(enemy2.GetBool("TargetShot"));
		Assert.False(enemy2.GetBool("DropTarget"));
	}

	[Fact]
	public void Shots_score_or_cost_points_and_time_by_target_and_all_enemies_shot_complete_the_checkpoint()
	{
		StartLevel(1);
		Level level = ActiveLevel;
		Run("wait 2", "shoot Enemy1 Headshot");
		// A headshot gives +15, shown as a green label, and counts toward the saved headshots and
		// the 01 / 02 target count.
		Assert.Equal(15, level._levelHighScore);
		Assert.Equal(1, _DataManager.GetLevelHeadshots(1));
		Assert.Equal("01 / 02", TextOf("TargetCount"));
		Assert.Contains(new KeyValuePair<string, Color>("+15", Color.green), GUI.labels);
		// A friendly costs 5 and a hostage 10, shown as red labels, so the score falls 15 - 5 - 10
		// = 0 and the saved score follows it.
		Run("shoot Friendly other");
		Assert.Contains(new KeyValuePair<string, Color>("-5", Color.red), GUI.labels);
		Run("shoot Hostage other");
		Assert.Contains(new KeyValuePair<string, Color>("-10", Color.red), GUI.labels);
		Run("wait 1");
		Assert.Equal(0, level._levelHighScore);
		Assert.Equal(0, _DataManager.GetLevelScore(1));
		// Plain waiting would leave about 31 s on a clock that showed 00:34 just after the start,
		// so these shots took about 15 s off.
		Assert.Equal("00:16", TextOf("Timer"));
		// A bodyshot adds 10 without counting as a headshot, and with both enemies down Targets
		// gives way to Fetch.
		Run("shoot Enemy2 Bodyshot");
		Assert.Equal(10, _DataManager.GetLevelScore(1));
		Assert.Equal(1, level._headshotCount);
		Assert.Equal("Fetch", ActiveCheckpoint.name);
	}

	[Fact]
	public void Any_other_shot_on_an_enemy_scores_nothing_but_still_counts()
	{
		StartLevel(1);
		// A hit that is neither headshot nor bodyshot scores 0 but still counts the target as
		// down.
		Run("shoot Enemy1 other");
		Assert.Equal(0, ActiveLevel._levelHighScore);
		Assert.Equal("01 / 02", TextOf("TargetCount"));
	}

	[Fact]
	public void Fetch_completes_when_the_picked_up_counts_equal_the_required()
	{
		StartLevel(1);
		// Counts, not order, decide Fetch: two ammo leave it open and the weapon completes it,
		// while the base test picks up the weapon first.
		Run("shoot Enemy1 Headshot", "shoot Enemy2 Headshot", "pickup ammo", "pickup ammo");
		Assert.Equal("Fetch", ActiveCheckpoint.name);
		Run("pickup weapon");
		Assert.Equal("Base", ActiveCheckpoint.name);
	}

	[Fact]
	public void A_completed_checkpoint_hands_its_time_left_to_the_next_and_the_last_saves_the_time_used_as_best()
	{
		PlayerPrefs.SetInt("CurrentLevelNo", 5);
		// One frame only, so the two checkpoints of level index 5 get timers of 30 and 45 before
		// the level reads them.
		Play("Scene_Gameplay", 1);
		Transform checkpoints = Find<LevelManager_ViewPresenter>().levels[5].transform.GetChild(1);
		checkpoints.GetChild(0).GetComponent<Checkpoint>()._checkpointTimer = 30;
		checkpoints.GetChild(1).GetComponent<Checkpoint>()._checkpointTimer = 45;
		Run("wait 2.5", "click", "wait 9.3");
		Assert.Equal("00:20", TextOf("Timer"));
		Run("shoot Enemy1 Headshot", "shoot Enemy2 Headshot");
		Assert.Equal("Finish", ActiveCheckpoint.name);
		// The 20 s shown left are added to the Finish checkpoint's 45, giving 65.
		Assert.Equal(65, ActiveCheckpoint._checkpointTimer);
		Assert.Equal("Reach the finish line", TextOf("BannerText"));
		Run("wait 44.5");
		Assert.Equal("00:20", TextOf("Timer"));
		Run("enter Finish_Line");
		// 55 matches the allotted 30 + 45 minus the 20 s left at the end, not the 53.8 s actually
		// waited.
		Assert.Equal(55, _DataManager.GetLevelBestTime(5));
		Assert.Equal("Checkpoint Completed", TextOf("BannerText"));
	}

	[Fact]
	public void Holding_the_base_fills_the_bar_leaving_empties_it_and_a_full_bar_completes_the_checkpoint()
	{
		StartLevel(1);
		// Seven seconds on the base fill 0.2 of the bar, so a full hold takes 35 s.
		Run("shoot Enemy1 Headshot", "shoot Enemy2 Headshot", "pickup weapon", "pickup ammo", "pickup ammo", "stay Srcure_The_Base_Trigger 7");
		Image fill = Go("ProgressFill").GetComponent<Image>();
		Assert.Equal(0.2f, fill.fillAmount, 2);
		// Leaving empties the bar entirely, so the next stay must last the whole 35 s; 35.1
		// completes it and removes the bar.
		Run("exit Srcure_The_Base_Trigger");
		Assert.Equal(0, fill.fillAmount);
		Run("stay Srcure_The_Base_Trigger 35.1");
		Assert.Equal("Finish", ActiveCheckpoint.name);
		Assert.Null(Go("ProgressBar"));
		Run("enter Finish_Line");
		Assert.True(ActiveLevel.isCompleted);
		Assert.False(Logged("plays LevelFailed"));
	}

	[Fact]
	public void Holding_the_bomb_zone_for_its_time_completes_the_checkpoint()
	{
		StartLevel(4);
		// Level index 4 starts on the bomb zone: 10 s fill half, so the hold takes 20 s, and
		// unlike the base, leaving keeps the fill, so 10.1 s more completes it.
		Run("stay Bomb 10", "exit Bomb");
		Assert.Equal(0.5f, Go("ProgressFill").GetComponent<Image>().fillAmount, 2);
		Run("stay Bomb 10.1");
		Assert.Equal("Finish", ActiveCheckpoint.name);
	}

	[Fact]
	public void Passing_a_level_plays_the_win_sound_unlocks_the_next_submits_the_total_score_and_stops_time()
	{
		// Seeding index 0's score shows the leaderboard gets the sum over levels: 100 + 15 for the
		// headshot + 10 for the bodyshot = 125.
		_DataManager.SetLevelScore(0, 100);
		StartLevel(5);
		Run("shoot Enemy1 Headshot", "shoot Enemy2 Bodyshot", "enter Finish_Line");
		Assert.True(Logged("Level 6 plays LevelComplete"));
		Assert.Equal(6, Find<_DataManager>().LevelsUnlocked);
		Assert.True(_DataManager.GetLevelBestTime(5) > 0);
		Assert.True(Logged("score 125 to leaderboard"));
		Assert.True(Logged("showAd interstitial_on_gameplay_end"));
		// The complete panel is on screen 0.5 s after passing, with time still running; 0.3 s
		// later time stops.
		Run("wait 0.5");
		Assert.True(OnScreen("LevelCompletePanel"));
		Assert.NotNull(Go("NextButton"));
		Assert.Equal(1, Time.timeScale);
		Run("wait 0.3");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void The_last_level_has_no_next_button()
	{
		// Index 9 is the last of the ten levels.
		StartLevel(9);
		PassLevel();
		Assert.True(OnScreen("LevelCompletePanel"));
		Assert.Null(Go("NextButton"));
	}

	[Fact]
	public void Failing_a_level_plays_the_fail_sound_resets_the_win_streak_and_shows_game_over()
	{
		StartLevel(1);
		_EventManager.Instance._winCounter = 2;
		Run("shoot Hostage other", "shoot Hostage other", "shoot Hostage other");
		Assert.False(Logged("plays LevelFailed"));
		Run("shoot Hostage other", "wait 1.5");
		Assert.True(Logged("Level 2 plays LevelFailed"));
		Assert.Equal(0, _EventManager.Instance._winCounter);
		Assert.True(OnScreen("GameOverPanel"));
		Assert.Equal(1, Time.timeScale);
		Run("wait 0.5");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void Next_goes_to_the_following_level_and_after_the_tenth_to_the_first()
	{
		StartLevel(5);
		PassLevel();
		// Next moves index 5 to 6, whose level object is Level 7; from index 9 Next_Level wraps
		// round to 0.
		Run("wait 0.3", "tap NextButton", "wait 0.1");
		Assert.Equal(6, Find<_DataManager>().CurrentLevelNo);
		Assert.Equal("Level 7", ActiveLevel.name);
		Find<_DataManager>().CurrentLevelNo = 9;
		Find<_UIController>().Next_Level();
		Assert.Equal(0, Find<_DataManager>().CurrentLevelNo);
	}

	[Fact]
	public void Restart_and_main_menu_show_an_ad_and_reload_while_the_plain_main_menu_shows_none()
	{
		StartLevel(1);
		FailLevel();
		// Clearing the log makes each ad check count only what the following tap logs.
		Log.Clear();
		Run("tap RestartButton", "wait 0.1");
		Assert.True(Logged("showAd interstitial_on_gameplay_end"));
		Assert.NotNull(Go("ObjectivePanel"));
		Run("wait 2.5", "click", "wait 0.1");
		FailLevel();
		Log.Clear();
		Run("tap MainMenuButton");
		Assert.True(Logged("showAd interstitial_on_gameplay_end"));
		Assert.Equal("Scene_MainMenu", Scene);
		StartLevel(1);
		Log.Clear();
		// Calling Main_Menu directly, with no level ended, reaches the menu without logging an ad.
		Find<_UIController>().Main_Menu();
		Run("wait 0.1");
		Assert.Equal("Scene_MainMenu", Scene);
		Assert.False(Logged("showAd"));
	}

	[Fact]
	public void Ok_slides_the_objective_panel_away_switch_raises_the_checkpoint_event_and_panels_move_away_by_name()
	{
		PlayerPrefs.SetInt("CurrentLevelNo", 1);
		Play("Scene_Gameplay");
		// Time is stopped first so the Ok tap can be seen starting it again.
		Time.timeScale = 0;
		Run("tap ObjectiveOkButton", "wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(Scenes.Away, Go("ObjectivePanel").transform.position);
		Run("wait 2", "click", "wait 0.1", "tap SwitchButton");
		Assert.Equal("Fetch", ActiveCheckpoint.name);

		_UIController ui = Find<_UIController>();
		// Pausing stops time within 0.5 s, so time is set running after Move_Away_Panels for the
		// slide to finish within the 0.6 s wait.
		Run("tap PauseButton", "wait 0.5");
		ui.Move_Away_Panels("pause_panel");
		Time.timeScale = 1;
		Run("wait 0.6");
		Assert.Equal(Scenes.Away, Go("PausePanel").transform.position);

		StartLevel(5);
		PassLevel();
		MoveAway("level_passed", "LevelCompletePanel");
		StartLevel(1);
		FailLevel();
		MoveAway("level_failed", "GameOverPanel");
	}

	/// <summary>Once time has stopped on the panel, moves it away by name with time running again.</summary>
	static void MoveAway(string name, string panel)
	{
		Run("wait 0.5");
		Assert.True(OnScreen(panel));
		Find<_UIController>().Move_Away_Panels(name);
		// The panel has stopped time by now; with it running again the panel reaches Scenes.Away
		// within the 0.6 s wait.
		Time.timeScale = 1;
		Run("wait 0.6");
		Assert.Equal(Scenes.Away, Go(panel).transform.position);
	}

	[Fact]
	public void Pause_slides_the_pause_panel_in_and_stops_time_and_resume_undoes_it()
	{
		StartLevel(1);
		Run("tap PauseButton", "wait 0.5");
		Assert.Equal(eGameState.GamePause, Find<_GameManager>().currentGameState);
		Assert.True(OnScreen("PausePanel"));
		Assert.Equal(0, Time.timeScale);
		// With time at 0 the timer text must not change across a 3 s wait.
		string timer = TextOf("Timer");
		Run("wait 3");
		Assert.Equal(timer, TextOf("Timer"));
		Run("tap ResumeButton", "wait 0.5");
		Assert.Equal(eGameState.Gameplay, Find<_GameManager>().currentGameState);
		Assert.Equal(1, Time.timeScale);
		Assert.False(OnScreen("PausePanel"));
		// Resuming 0.3 s after pausing, before the 0.5 s by which pause was seen to stop time,
		// must still leave time running.
		Run("tap PauseButton", "wait 0.3", "tap ResumeButton", "wait 0.5");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Every_third_win_shows_rate_us_first_whose_button_opens_the_rating_page_and_never_asks_again()
	{
		StartLevel(5);
		// With two wins seeded this pass is the third, so rate us shows in place of level complete
		// and the counter resets.
		_EventManager.Instance._winCounter = 2;
		PassLevel();
		Assert.True(OnScreen("RateUsPanel"));
		Assert.False(OnScreen("LevelCompletePanel"));
		Assert.Equal(0, _EventManager.Instance._winCounter);
		Run("wait 0.3", "tap RateUsButton", "wait 0.5");
		Assert.True(Logged("OpenURL: market://details"));
		Assert.Equal(1, Find<_DataManager>().RateUs);
		Assert.False(OnScreen("RateUsPanel"));
		Assert.True(OnScreen("LevelCompletePanel"));

		StartLevel(5);
		// With RateUs saved as 1 a third win goes straight to level complete.
		_EventManager.Instance._winCounter = 2;
		PassLevel();
		Assert.False(OnScreen("RateUsPanel"));
		Assert.True(OnScreen("LevelCompletePanel"));
	}

	[Fact]
	public void Later_on_rate_us_shows_level_complete_without_the_rating_page()
	{
		StartLevel(5);
		_EventManager.Instance._winCounter = 2;
		PassLevel();
		Run("wait 0.3", "tap LaterButton", "wait 0.5");
		Assert.False(Logged("OpenURL"));
		Assert.Equal(0, Find<_DataManager>().RateUs);
		Assert.True(OnScreen("LevelCompletePanel"));
	}

	[Fact]
	public void A_starting_cutscene_types_its_objective_with_a_typing_sound_fades_and_starts_the_level()
	{
		PlayerPrefs.SetInt("CurrentLevelNo", 2);
		Play("Scene_Gameplay");
		Assert.Null(Go("HUD"));
		// One character and one Typing sound per step: T at the start and the five of "Take " 0.45
		// s later.
		Assert.Equal("T", TextOf("DialogText"));
		Run("wait 0.45");
		Assert.Equal("Take ", TextOf("DialogText"));
		Assert.Equal(5, Count("plays once Typing"));
		Run("wait 2");
		Assert.Equal("Take down the soldier", TextOf("DialogText"));
		Assert.Null(Go("FPSPlayer"));
		Run("wait 3");
		// By 5.45 s into the scene the fader is over half opaque; by 7.45 s the cutscene and its
		// panel are gone and the HUD is up.
		Assert.True(Go("Fader").GetComponent<Image>().color.a > 0.5f);
		Run("wait 2");
		Assert.NotNull(Go("HUD"));
		Assert.Null(Go("CutscenePanel"));
		Assert.Null(Go("Cutscene"));
		AssertLevelStarted("Level 3");
	}

	/// <summary>After the cutscene the level has started as the objective panel's click starts it.</summary>
	static void AssertLevelStarted(string name)
	{
		Assert.NotNull(Go("FPSPlayer"));
		Assert.Equal(name, TextOf("LevelName"));
		Assert.Equal("Targets", ActiveCheckpoint.name);
		// A changing timer over 1 s shows the checkpoint countdown is running.
		string timer = TextOf("Timer");
		Run("wait 1");
		Assert.NotEqual(timer, TextOf("Timer"));
	}

	[Fact]
	public void An_ending_cutscene_ends_after_its_time_and_starts_the_level()
	{
		PlayerPrefs.SetInt("CurrentLevelNo", 3);
		Play("Scene_Gameplay");
		// Level index 3's ending cutscene is still up 14 s in and gone half a second later.
		Run("wait 14");
		Assert.NotNull(Go("CutscenePanel"));
		Run("wait 0.5");
		Assert.Null(Go("CutscenePanel"));
		AssertLevelStarted("Level 4");
	}

	[Fact]
	public void The_tutorial_reveals_the_controls_step_by_step_and_ok_advances_it_seven_seconds_later()
	{
		StartLevel(0);
		Text text = Go("TutorialText").GetComponent<Text>();
		Assert.Null(Go("FireButton"));
		Assert.Null(Go("JumpButton"));
		Assert.Equal("Move with the stick", text.text);
		Assert.NotNull(Go("MovementControls"));
		// The movement step lasts 6 s after the start: still shown at 5.8, replaced at 6.0.
		Run("wait 5.8");
		Assert.Equal("Move with the stick", text.text);
		Run("wait 0.2");
		Assert.Equal("Jump over the wall", text.text);
		Assert.Null(Go("MovementControls"));
		Assert.True(Go("JumpButton").GetComponent<Animator>().GetBool("Blink"));
		Run("enter Checkpoint_Trigger", "enter Checkpoint_Trigger");
		Assert.Equal("Fire at the target", text.text);
		Assert.True(Go("FireButton").GetComponent<Animator>().GetBool("Blink"));
		// Ok hides the panel, but the next step shows only 7 s later: not at 6.9, by 7.1.
		Run("tap TutorialOkButton", "wait 6.9");
		Assert.Null(Go("TutorialPanel"));
		Assert.Equal("Fire at the target", text.text);
		Run("wait 0.2");
		Assert.Equal("Zoom in on the target", text.text);
		Assert.True(Go("ZoomButton").GetComponent<Animator>().GetBool("Blink"));
	}

	[Fact]
	public void Damage_lowers_health_and_the_kill_counts_once_toward_the_enemy_objective_which_passes_the_level()
	{
		PlayerPrefs.SetInt("CurrentLevelNo", 2);
		Play("Scene_Gameplay");
		Run("wait 8");
		Level level = ActiveLevel;
		Run("damage Soldier 30");
		// 30 damage leaving 70 puts the soldier's health at 100; 80 more overkills it and
		// completes the level.
		Assert.Equal(70, Find<EnemyDamageManager>().mHealth);
		Assert.False(level.isCompleted);
		Run("damage Soldier 80");
		Assert.True(level.isCompleted);
		// The kill counts once, with one complete sound and one submission, and the dead soldier
		// can no longer be found for damage.
		Assert.Equal(1, Count("Level 3 plays LevelComplete"));
		Assert.Equal(1, Count("to leaderboard"));
		Assert.Equal("no enemy Soldier here", Commands.Run("damage Soldier 10"));
	}

	[Fact]
	public void Fading_steps_the_overlay_to_either_end_and_fade_schedules_an_in_then_an_out()
	{
		PlayerPrefs.SetInt("CurrentLevelNo", 1);
		Play("Scene_Gameplay");
		Image overlay = Go("Fader").GetComponent<Image>();
		Run("wait 1");
		// The overlay fades out from the start: alpha 0.69 after 1 s and about 0, at most a
		// hundredth below, 3 s later.
		Assert.Equal(0.69f, overlay.color.a, 3);
		Run("wait 3");
		Assert.InRange(overlay.color.a, -0.01f, 0);
		Fading fading = Find<Fading>();
		fading.FadeIn1();
		Run("wait 4");
		Assert.Equal(1, overlay.color.a, 3);

		// Fade() steps the hidden alpha, which no overlay shows: start it faded out so its rise shows.
		FieldInfo alpha = typeof(Fading).GetField("alpha", BindingFlags.NonPublic | BindingFlags.Instance);
		// BeginFade(-1) drives the hidden alpha down to 0 within 1.5 s.
		fading.BeginFade(-1);
		Run("wait 1.5");
		Assert.Equal(0f, alpha.GetValue(fading));
		// Fade raises alpha to 1 within 2.5 s, then lowers it below 0.8 within 1.9 s more.
		fading.Fade();
		Run("wait 2.5");
		Assert.Equal(1f, alpha.GetValue(fading));
		Run("wait 1.9");
		Assert.True((float)alpha.GetValue(fading) < 0.8f);
	}
}
