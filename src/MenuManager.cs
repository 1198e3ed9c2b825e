/*
 * Drives the main menu scene. Start sets the game state to MainMenu, shows the main panel, hides
 * level selection and the loading image, and resets the time scale. The play button swaps panels,
 * plays the selection music and moves the state to LevelSelection, while Escape slides an exit
 * panel in from its away anchor. The button sound helpers use fixed slots in the sound manager's
 * Other_Sfx array. Purchase events from IAPPlugin are subscribed while the object is enabled, so a
 * remove-ads purchase or restore turns ads off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class MenuManager : MonoBehaviour 
{
	#region Variables
	public bool Debug_Mode;
	/// <summary>
	/// Static, so it keeps its value when the menu scene is loaded again; sign-in runs once per app
	/// run, on the first Update after the first menu load.
	/// </summary>
	public static bool firstTime = true;
	//GameManager reference
	private _GameManager _gameManager;
	private _GameManager mGameManager
	{
		get 
		{
			if (_gameManager.IsNull ())
			{
				_gameManager = FindObjectOfType<_GameManager> ();
			}
			return _gameManager;
		}
	}
	//SoundManager reference
	private _SoundManager _soundManager;
	private _SoundManager mSoundManager
	{
		get 
		{
			if (_soundManager.IsNull ())
			{
				_soundManager = FindObjectOfType<_SoundManager> ();
			}
			return _soundManager;
		}
	}
	//DataManager reference
	private _DataManager _dataManager;
	private _DataManager mDataManager
	{
		get
		{
			if (_dataManager.IsNull ())
			{
				_dataManager = FindObjectOfType<_DataManager> ();
			}
			return _dataManager;
		}
	}

	public Transform _sampleCanvasPosition;
	public Transform _sampleAwayPosition;

	public MainMenuViewPresenter _mainMenu_Panel;
	public LevelSelection_ViewPresenter _levelSelection_Panel;
	public GameObject Exit_Panel;
	public RawImage Loading_Image;

	public GooglePlugin _googlePlugin;
	#endregion

	// Use this for initialization
	void Start () 
	{
		Debug.Log ("MenuManager start");
		mGameManager.currentGameState = eGameState.MainMenu;
		_mainMenu_Panel.gameObject.SetActive (true);
		_levelSelection_Panel.gameObject.SetActive (false);
		Loading_Image.gameObject.SetActive (false);
		// Time.timeScale is global and keeps whatever value an earlier scene left, so the menu
		// sets it back to normal speed.
		Time.timeScale = 1;

		GoogleAnalyticsV4.getInstance ().LogScreen ("Main Menu");
	}

	void OnEnable ()
    {
		// Subscribing here and unsubscribing in OnDisable keeps the static events from calling
		// into a disabled or destroyed menu.
		IAPPlugin.onPurchaseSuccessfullEvent += PurchaseSuccessfull;
		IAPPlugin.onRestorePurchasesEvent += PurchaseSuccessfull;
	}

	void OnDisable ()
    {
		IAPPlugin.onPurchaseSuccessfullEvent -= PurchaseSuccessfull;
		IAPPlugin.onRestorePurchasesEvent -= PurchaseSuccessfull;
	}

	public void On_Play_Button_Pressed ()
    {
		// Shows the selection interstitial, which only happens while ads are enabled, before
		// switching panels.
		_AdsManager.show_Menu_Ads ();
		_mainMenu_Panel.gameObject.SetActive (false);
        mSoundManager._soundManager_Audio_source.clip = mSoundManager.menuSoundsList [1];      //Selection panel 1st time
        mSoundManager._soundManager_Audio_source.Play ();

        _levelSelection_Panel.gameObject.SetActive (true);
		mGameManager.currentGameState = eGameState.LevelSelection;
	}

	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape))
		{
			// Escape opens the exit panel only while the main panel is active; on the level
			// selection panel it does nothing.
			if (_mainMenu_Panel.gameObject.activeInHierarchy) {
				_AdsManager.show_Menu_Ads ();
				Exit_Panel.transform.DOMove (_sampleCanvasPosition.position, 0.4f);

			}
		}

		if (firstTime) {
			_googlePlugin.SignIn ();
			firstTime = false;
		}
	}

	//UI buttons events
	public void Play_Button_Sound ()
	{
		mSoundManager._soundManager_Audio_source.PlayOneShot (mSoundManager.Other_Sfx [0]); //button ok sfx		
	}

	public void Reject_Button_Sound (bool _panelSwipe)
	{
		// Other_Sfx slots used here: 0 for confirm, 1 for swipe and 2 for cancel; with a panel
		// swipe, the swipe sound plays on top of the cancel sound.
		mSoundManager._soundManager_Audio_source.PlayOneShot (mSoundManager.Other_Sfx [2]); //button cancel sfx
		if (_panelSwipe)
		{
			mSoundManager._soundManager_Audio_source.PlayOneShot (mSoundManager.Other_Sfx [1]); 	//swipe sfx
		}
	}

	/// <summary>
	/// Either quits the app or slides the exit panel back out to its away anchor.
	/// </summary>
	public void Exit_Panel_Button_Pressed (bool quit) 
	{
		if (quit)
			Application.Quit ();
		else
			Exit_Panel.transform.DOMove (_sampleAwayPosition.position, 0.4f);
	}

	public void More_Apps () 
	{
		Application.OpenURL ("market://search?q=pub:Example+Developer");
	}
		

	#region In App Purchases	
	private void PurchaseSuccessfull(string category, string id, float amount)
	{
		Debug.Log("Purchase Successfull called");
		// Only the remove-ads product reacts: it stores the ads-off flag, destroys the banner and
		// hides the main panel's remove-ads button. Restored purchases also arrive here through
		// the restore event.
		if (id == "com.uasc.removeads")
		{
			_AdsManager.mShowAds = false;
			MoPubAds.destroyBanner ();
			_mainMenu_Panel._removeAds.gameObject.SetActive (false);
		}
	}
		
	public void Buy_Item ()
	{
		Debug.Log("Buy Item Called");
		IAPPlugin.BuyProduct("com.uasc.removeads");
	}
	#endregion
}
