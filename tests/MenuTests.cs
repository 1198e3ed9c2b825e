/*
 * Tests of the splash, logo and main menu scenes and of level selection, ads, store purchases and
 * rewarded video, driven through GameTest's Play, Run and lookups by name. Saved values such as
 * LevelsUnlocked and static flags such as MenuManager.firstTime and _AdsManager.mShowAds are set
 * before Play so the menu reads them on start. Values set after Play take effect when the Play
 * button next opens the selection panel. Store and ad calls are checked through the messages they
 * log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Splash_plays_the_movie_and_the_logo_opens_the_main_menu_after_two_seconds()
	{
		// The splash hands over to the logo within 0.1 s; the logo stays about 2 s, still up at
		// 1.9 s in all and gone by 2.1.
		Play("Scene_Splash");
		Run("wait 0.1");
		Assert.True(Logged("PlayFullScreenMovie: Splash1.mp4"));
		Assert.Equal("Scene_Logo", Scene);
		Run("wait 1.8");
		Assert.Equal("Scene_Logo", Scene);
		Run("wait 0.2");
		Assert.Equal("Scene_MainMenu", Scene);
	}

	[Fact]
	public void Main_menu_opens_on_its_main_panel_and_signs_in_on_the_first_frame_of_a_run_only()
	{
		// firstTime is static and survives reloads; with it true and time at 0 the first load both
		// signs in and restarts time.
		MenuManager.firstTime = true;
		Time.timeScale = 0;
		Play("Scene_MainMenu");
		Run("wait 0.1");
		Assert.Equal(eGameState.MainMenu, Find<_GameManager>().currentGameState);
		Assert.NotNull(Go("MainMenuPanel"));
		Assert.Null(Go("LevelSelectionPanel"));
		Assert.Null(Go("LoadingImage"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Logged("LogScreen Main Menu"));
		// A second load in the same run signs in no more, leaving the count at one.
		Play("Scene_MainMenu");
		Run("wait 0.1");
		Assert.Equal(1, Count("signed in"));
	}

	[Fact]
	public void Play_shows_the_menu_ad_plays_the_selection_music_and_opens_level_selection()
	{
		Play("Scene_MainMenu");
		Run("tap PlayButton");
		Assert.True(Logged("showAd interstitial_on_selection"));
		Assert.True(Logged("plays SelectionMusic"));
		Assert.Null(Go("MainMenuPanel"));
		Assert.NotNull(Go("LevelSelectionPanel"));
		Assert.Equal(eGameState.LevelSelection, Find<_GameManager>().currentGameState);
	}

	static bool[] LevelButtons() { return Find<LevelSelection_ViewPresenter>().btn_levels.Select(b => b.interactable).ToArray(); }

	[Fact]
	public void Level_buttons_follow_the_unlocked_levels_each_time_the_panel_opens()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 2);
		Play("Scene_MainMenu");
		Run("tap PlayButton");
		// With 2 unlocked, buttons 0 to 2 are pressable; raising it to 4 while the panel is closed
		// gives five on reopening, so the count is reread on each opening.
		Assert.Equal(new[] { true, true, true, false, false, false, false, false, false, false }, LevelButtons());
		Run("tap BackButton");
		Find<_DataManager>().LevelsUnlocked = 4;
		Run("tap PlayButton");
		Assert.Equal(5, LevelButtons().Count(b => b));
	}

	[Fact]
	public void Debug_mode_enables_every_level_button()
	{
		Play("Scene_MainMenu");
		// Set after Play but before the tap that refreshes the buttons.
		Find<MenuManager>().Debug_Mode = true;
		Run("tap PlayButton");
		Assert.All(LevelButtons(), Assert.True);
	}

	[Fact]
	public void Selecting_an_unlocked_level_makes_it_current_and_slides_in_its_info()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 1);
		// Index 1's saved stats are formatted: 125.7 s as 02:05 with the fraction dropped,
		// headshots to two digits, the score to four.
		_DataManager.SetLevelBestTime(1, 125.7f);
		_DataManager.SetLevelHeadshots(1, 3);
		_DataManager.SetLevelScore(1, 40);
		Play("Scene_MainMenu");
		Run("tap PlayButton", "tap LevelButton2", "wait 0.3");
		Assert.Equal(1, Find<_DataManager>().CurrentLevelNo);
		Assert.True(OnScreen("LevelInfoPanel"));
		Assert.Equal("The outpost", TextOf("LevelCaption"));
		Assert.Equal("02:05", TextOf("BestTime"));
		Assert.Equal("03", TextOf("Headshots"));
		Assert.Equal("0040", TextOf("Score"));
		Assert.True(Logged("plays once SwipeSound"));
	}

	[Fact]
	public void A_locked_level_changes_nothing_and_ok_on_the_locked_panel_slides_the_panels_back()
	{
		Play("Scene_MainMenu");
		Run("tap PlayButton");
		// The tap command refuses a non-interactable button, so Select_Level(2) is called directly
		// to show the method itself changes nothing.
		Assert.Equal("LevelButton3 can't be pressed", Commands.Run("tap LevelButton3"));
		Find<LevelSelection_ViewPresenter>().Select_Level(2);
		Assert.Equal(0, Find<_DataManager>().CurrentLevelNo);
		Assert.False(OnScreen("LevelInfoPanel"));

		// The locked panel is placed as if shown over a hidden selection panel; its Ok slides both
		// back.
		Go("LockedPanel").transform.position = Scenes.Center;
		Go("LevelSelectionPanel").transform.position = Scenes.Away;
		Run("tap LockedOkButton", "wait 0.5");
		Assert.Equal(Scenes.Away, Go("LockedPanel").transform.position);
		Assert.True(OnScreen("LevelSelectionPanel"));
	}

	[Fact]
	public void Select_shows_the_loading_image_and_loads_the_gameplay_scene()
	{
		Play("Scene_MainMenu");
		Run("tap PlayButton");
		// Invoked directly, so the loading image and closed panel are checked before any wait; the
		// gameplay scene loads within 0.1 s.
		Go("SelectButton").GetComponent<Button>().onClick.Invoke();
		Assert.NotNull(Go("LoadingImage"));
		Assert.Null(Go("LevelSelectionPanel"));
		Run("wait 0.1");
		Assert.Equal("Scene_Gameplay", Scene);
	}

	[Fact]
	public void Back_button_or_escape_on_level_selection_returns_to_the_main_menu_without_the_exit_panel()
	{
		Play("Scene_MainMenu");
		Run("tap PlayButton", "tap BackButton");
		Assert.NotNull(Go("MainMenuPanel"));
		Assert.Null(Go("LevelSelectionPanel"));
		// Escape on level selection acts as Back, without bringing up the exit panel.
		Run("tap PlayButton", "key Escape", "wait 0.5");
		Assert.NotNull(Go("MainMenuPanel"));
		Assert.Null(Go("LevelSelectionPanel"));
		Assert.False(OnScreen("ExitPanel"));
	}

	[Fact]
	public void Escape_on_the_main_menu_shows_an_ad_and_the_exit_panel_where_no_slides_it_away_and_yes_quits()
	{
		Play("Scene_MainMenu");
		Run("key Escape", "wait 0.5");
		Assert.True(Logged("showAd interstitial_on_selection"));
		Assert.True(OnScreen("ExitPanel"));
		Run("tap ExitNoButton", "wait 0.5");
		Assert.False(OnScreen("ExitPanel"));
		Assert.False(Engine.quitRequested);
		Run("key Escape", "wait 0.5", "tap ExitYesButton");
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void More_apps_opens_the_publishers_store_page()
	{
		Play("Scene_MainMenu");
		Run("tap MoreAppsButton");
		Assert.True(Logged("OpenURL: market://search?q=pub:Example+Developer"));
	}

	[Fact]
	public void Buttons_play_the_ok_cancel_and_swipe_sounds()
	{
		Play("Scene_MainMenu");
		Run("tap PlayButton");
		Assert.Equal(1, Count("plays once OkSound"));
		Run("tap BackButton");
		Assert.True(Logged("plays once CancelSound"));
		Assert.True(Logged("plays once SwipeSound"));
		StartLevel(1);
		Run("tap PauseButton");
		Assert.Equal(2, Count("plays once OkSound"));
	}

	[Fact]
	public void Remove_ads_is_left_unpaid_by_the_store_and_a_purchase_of_it_turns_ads_off_for_good()
	{
		Play("Scene_MainMenu");
		Run("tap RemoveAdsButton");
		Assert.True(Logged("BuyProduct com.uasc.removeads: not paid"));
		Assert.True(_AdsManager.mShowAds);
		Assert.NotNull(Go("RemoveAdsButton"));

		// A success event for another product changes nothing; one for RemoveAds_IAP_Key turns ads
		// off, drops the banner and button, and the static flag keeps the button gone after a
		// reload.
		IAPPlugin.onPurchaseSuccessfullEvent("", "com.other.product", 1);
		Assert.True(_AdsManager.mShowAds);
		IAPPlugin.onPurchaseSuccessfullEvent("", _GameManager.RemoveAds_IAP_Key, 1);
		Assert.False(_AdsManager.mShowAds);
		Assert.True(Logged("destroyBanner"));
		Assert.Null(Go("RemoveAdsButton"));
		Play("Scene_MainMenu");
		Run("wait 0.1");
		Assert.Null(Go("RemoveAdsButton"));
	}

	[Fact]
	public void A_restore_in_gameplay_of_the_product_bought_in_the_menu_hides_the_panels_remove_ads_buttons()
	{
		StartLevel(1);
		_UIController ui = Find<_UIController>();
		Run("tap PauseButton");
		Log.Clear();
		ui.Buy_Item();
		Assert.True(Logged("BuyProduct com.uasc.removeads"));
		// A restore of the product the gameplay UI requests also hides the remove-ads buttons on
		// both end panels.
		IAPPlugin.onRestorePurchasesEvent("", "com.uasc.removeads", 0);
		Assert.False(_AdsManager.mShowAds);
		Assert.True(Logged("destroyBanner"));
		Assert.False(ui.levelPassed_panel._removeAds.gameObject.activeSelf);
		Assert.False(ui.gameOver_panel._removeAds.gameObject.activeSelf);
	}

	[Fact]
	public void With_ads_on_the_banner_and_interstitials_show_and_with_ads_removed_none()
	{
		Play("Scene_MainMenu");
		Run("wait 0.1", "tap PlayButton");
		Assert.True(Logged("showBanner"));
		Assert.True(Logged("loadAd interstitial_on_selection"));
		Assert.True(Logged("showAd interstitial_on_selection"));
		StartLevel(1);
		Assert.True(Logged("loadAd interstitial_on_gameplay_end"));
		Run("shoot Hostage other", "shoot Hostage other", "shoot Hostage other", "shoot Hostage other", "wait 1.5");
		Assert.True(Logged("showAd interstitial_on_gameplay_end"));

		Engine.Reset();
		Log.Clear();
		// Cleared after the reset, so the second run starts with ads off and logs no banner, load
		// or show, even from Restart_Game_Ads.
		_AdsManager.mShowAds = false;
		Play("Scene_MainMenu");
		Run("wait 0.1", "tap PlayButton");
		StartLevel(1);
		Run("shoot Hostage other", "shoot Hostage other", "shoot Hostage other", "shoot Hostage other", "wait 1.5");
		Find<_UIController>().Restart_Game_Ads();
		Assert.False(Logged("showBanner"));
		Assert.False(Logged("loadAd"));
		Assert.False(Logged("showAd"));
	}

	[Fact]
	public void A_rewarded_video_watched_to_the_end_unlocks_a_level_until_nine_are_unlocked()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 7);
		Play("Scene_MainMenu");
		Run("wait 0.1", "tap PlayButton");
		Assert.NotNull(Go("WatchVideoButton"));
		Run("tap WatchVideoButton");
		// Each watched video unlocks one more: 8 makes LevelButton9 pressable, and at 9 the watch
		// button is removed, also after a reload.
		Assert.Equal(8, Find<_DataManager>().LevelsUnlocked);
		Assert.True(Go("LevelButton9").GetComponent<Button>().interactable);
		Assert.NotNull(Go("WatchVideoButton"));
		Run("tap WatchVideoButton");
		Assert.Equal(9, Find<_DataManager>().LevelsUnlocked);
		Assert.Null(Go("WatchVideoButton"));

		Play("Scene_MainMenu");
		Run("wait 0.1", "tap PlayButton");
		Assert.Null(Go("WatchVideoButton"));
	}
}
