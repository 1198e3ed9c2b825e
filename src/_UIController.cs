/*
 * Drives the gameplay HUD and end-of-level panels. While enabled it listens for level passed and
 * failed events and for store purchase events, slides panels with DOTween between an on-screen and
 * an off-screen anchor, and freezes the game by setting Time.timeScale to 0 shortly after a panel
 * starts sliding in. Button handlers load scenes, pause, rate the game or buy ad removal; until
 * the player rates, the rate prompt comes before the level-passed panel on every third counted
 * win.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// _UI controller.
/// Use this script to control the UI elements and respond to the events
/// </summary>
public class _UIController : MonoBehaviour
{
    private _GameManager _gameManager;

    public _GameManager mGameManager
    {
        get
        {
            if (_gameManager.IsNull())
            {
                _gameManager = FindObjectOfType<_GameManager>();
                return _gameManager;
            }
            else
            {
                return _gameManager;
            }
        }
    }

    private _GameplayManager _gameplayManager;

    public _GameplayManager mGameplayManager
    {
        get
        {
            if (_gameplayManager.IsNull())
            {
                _gameplayManager =
                    FindObjectOfType<_GameplayManager>();
                return _gameplayManager;
            }
            else
            {
                return _gameplayManager;
            }
        }
    }

    private _DataManager _dataManager;

    private _DataManager mDataManager
    {
        get
        {
            if (_dataManager.IsNull())
            {
                _dataManager = mGameManager.mDataManager;
                return _dataManager;
            }
            else
            {
                return _dataManager;
            }
        }
    }

    private _SoundManager _soundManager;
    private _SoundManager mSoundManager
    {
        get
        {
            if (_soundManager.IsNull())
            {
                _soundManager = FindObjectOfType<_SoundManager>();
                return _soundManager;
            }
            else
            {
                return _soundManager;
            }
        }
    }

    //Panels
    public MainUI_ViewPresenter mainUI_panel;
    public LevelComplete_ViewPresenter levelPassed_panel;
    public Gameover_ViewPresenter gameOver_panel;
    public PausePanel_ViewPresenter pause_panel;
    public ObjectivePanel_ViewPresenter Objective_Panel;
    public RateUsPanel_ViewPresenter Rate_US_Panel;
    public FpsPANEL_ViewPresenter Fps_Panel;
    public CutscenePanel_ViewPresenter _cutscenePanel;
    private AudioSource[] _audioSource;

    //Animation Position Items
    public Transform _samplePanelPosition;
    public Transform _sampleAwayPosition;

    public Fading _faderManager;

    private void Start()
    {
        // Hides the ad banner on entering gameplay.
        MoPubAds.hideBanner();
    }

    /// <summary>
    /// Subscribes to the shared level events and to both the purchase and restore callbacks; if ads
    /// were already removed, the remove-ads buttons are hidden straight away.
    /// </summary>
    private void OnEnable()
    {
        _EventManager.OnLevelPassed += Level_Passed;
        _EventManager.OnLevelFailed += Level_Failed;

        IAPPlugin.onPurchaseSuccessfullEvent += PurchaseSuccessfull;
        IAPPlugin.onRestorePurchasesEvent += PurchaseSuccessfull;

        //Remove Ads Panel In Case of Ads have been removed before

        if (!_AdsManager.mShowAds)
        {
            levelPassed_panel._removeAds.gameObject.SetActive(false);
            gameOver_panel._removeAds.gameObject.SetActive(false);
        }


    }

    private void OnDisable()
    {
        _EventManager.OnLevelPassed -= Level_Passed;
        _EventManager.OnLevelFailed -= Level_Failed;

        IAPPlugin.onPurchaseSuccessfullEvent -= PurchaseSuccessfull;
        IAPPlugin.onRestorePurchasesEvent -= PurchaseSuccessfull;
    }



    //Main Menu Event Listener Called In Editor//
    public void Main_Menu_Ads()
    {
        // Shows an ad before leaving for the main menu; Main_Menu loads it directly.
        _AdsManager.Show_Gameplay_Ads();
        SceneManager.LoadScene("Scene_MainMenu");
    }

    public void Main_Menu()
    {
        SceneManager.LoadScene("Scene_MainMenu");
    }

    //Next Level Event Listener

    public void Next_Level()
    {
        Debug.Log("Current level: " + mDataManager.CurrentLevelNo);
        // Level numbers wrap at 10: after level 9 the next is 0.
        mDataManager.CurrentLevelNo++;
        mDataManager.CurrentLevelNo %= 10;
        Debug.Log("Current level - After incrementing: " + mDataManager.CurrentLevelNo);
        SceneManager.LoadScene("Scene_Gameplay");
        Debug.ClearDeveloperConsole();
    }

    //Switch Controller
    public void Shift_Controller()
    {
        // Lets a UI button complete the current checkpoint by raising the same event as reaching
        // it.
        _EventManager.OnCheckpointAchieved.Invoke();
    }

    //Event Listener when level passed event is received
    private void Level_Passed()
    {
        Debug.Log("Level Passed called from UIController");
        // The win tally lives on the shared _EventManager instance. On the third counted win, if
        // the player has not rated, the tally resets and the rate panel slides in instead; the
        // level-passed panel appears only after that panel is dismissed.
        _EventManager.Instance._winCounter++;
        if (_EventManager.Instance._winCounter >= 3 && mDataManager.RateUs == 0)
        {
            _EventManager.Instance._winCounter = 0;
            Rate_US_Panel.transform.DOMove(_samplePanelPosition.position, 0.4f);
            Invoke("TimeScaleMethod", 0.7f);
        }
        else
        {
            Level_Pass_Functionality();
        }
    }

    public void Rateus_Panel_Away()
    {
        Time.timeScale = 1.0f;
        Rate_US_Panel.transform.DOMove(_sampleAwayPosition.position, 0.4f);
        Level_Pass_Functionality();
    }

    public void Level_Pass_Functionality()
    {
        // Restoring time first lets the slide and the delayed freeze run even after the rate panel
        // froze the game; the freeze follows 0.7 seconds later, after the 0.4 second slide.
        Time.timeScale = 1.0f;
        levelPassed_panel.transform.DOMove(_samplePanelPosition.position, 0.4f);
        Invoke("TimeScaleMethod", 0.7f);
    }

    //Event Listener when level failed event is received
    private void Level_Failed()
    {
        // The game-over panel freezes time a full second after it starts sliding in.
        gameOver_panel.transform.DOMove(_samplePanelPosition.position, 0.4f);
        Invoke("TimeScaleMethod", 1.0f);
    }

    /// <summary>
    /// Only "level_passed", "level_failed" and "pause_panel" move anything; any other name is
    /// ignored.
    /// </summary>
    public void Move_Away_Panels(string name)
    {
        if (name == "level_passed")
        {
            levelPassed_panel.transform.DOMove(_sampleAwayPosition.position, 0.5f);
        }

        else if (name == "level_failed")
        {
            gameOver_panel.transform.DOMove(_sampleAwayPosition.position, 0.5f);
        }

        else if (name == "pause_panel")
        {
            pause_panel.transform.DOMove(_sampleAwayPosition.position, 0.5f);
        }
    }

    //Listener called when restart button is pressed
    public void Restart_Game_Ads()
    {
        _AdsManager.Show_Gameplay_Ads();
        // Reloads the running scene by build index; the ad variant shows an ad first.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void Restart_Game()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    //Listener to show pause panel
    public void Toggle_Pause(bool p_value)
    {
        // Pausing freezes time after the 0.4s slide; unpausing drops a freeze still pending and
        // restores time first so the slide-out can run.
        if (p_value)
        {
            pause_panel.transform.DOMove(_samplePanelPosition.position, 0.4f);
            mGameManager.currentGameState = eGameState.GamePause;
            Invoke("TimeScaleMethod", 0.4f);
        }
        else
        {
            mGameManager.currentGameState = eGameState.Gameplay;
            CancelInvoke("TimeScaleMethod");
            Time.timeScale = 1.0f;
            pause_panel.transform.DOMove(_sampleAwayPosition.position, 0.4f);
        }
    }

    /// <summary>
    /// Invoke runs on scaled time, so while timeScale is 0 any other Invoke delays on this
    /// component stop advancing until something sets it back to 1.
    /// </summary>
    private void TimeScaleMethod()
    {
        Debug.Log("--- >>> Doing Timescale 0 :D");
        Time.timeScale = 0.0f;
    }

    public void OK_Objective_Panel()
    {
        // Unfreezes before sliding the objective panel away so the tween can play.
        Time.timeScale = 1.0f;
        Objective_Panel.transform.DOMove(_sampleAwayPosition.position, 0.4f);
    }

    public void Show_Checkpoint_Panel(string objective)
    {

    }


    //Listener to play regular button sound
    public void Play_Button_Sound()
    {
        // Plays the first clip of the sound manager's Other_Sfx list.
        mSoundManager._soundManager_Audio_source.PlayOneShot(mSoundManager.Other_Sfx[0]);
    }

    //Rate Us Listener
    public void RateUs()
    {
        // Setting RateUs to 1 stops Level_Passed from offering the rate panel again; the panel is
        // then dismissed and the level-passed panel shown.
        mDataManager.RateUs = 1;
        AGameUtils.rateUsLink();
        Rateus_Panel_Away();

    }

    //Controller Listener

    public void Switch_Controllers_UI(bool value)
    {
        Fps_Panel.gameObject.SetActive(value);
    }

    /// <summary>
    /// The cutscene panel and the main UI panel are shown as alternatives: showing one hides the
    /// other.
    /// </summary>
    public void Show_Cutscene_Panel(bool _showPanel)
    {
        Debug.Log("Show cutscene panel called");
        if (!_showPanel)
        {
            Debug.Log("Hiding cutscene panel");
            _cutscenePanel.gameObject.SetActive(false);
            mainUI_panel.gameObject.SetActive(true);
        }
        else
        {
            Debug.Log("Showing cutscene panel");
            _cutscenePanel.gameObject.SetActive(true);
            mainUI_panel.gameObject.SetActive(false);
        }
    }

    public void Buy_Item()
    {
        Debug.Log("Buy Item Called");
        // The result is handled by PurchaseSuccessfull through IAPPlugin's purchase event.
        IAPPlugin.BuyProduct(_GameManager.RemoveAds_IAP_Key);
    }

    /// <summary>
    /// Handles both fresh purchases and restores; only the remove-ads product changes anything,
    /// turning ads off, destroying the banner and hiding both remove-ads buttons.
    /// </summary>
    private void PurchaseSuccessfull(string category, string id, float amount)
    {

        Debug.Log("Purchase Successfull called");
        if (id == _GameManager.RemoveAds_IAP_Key)
        {
            _AdsManager.mShowAds = false;
            MoPubAds.destroyBanner();
            levelPassed_panel._removeAds.gameObject.SetActive(false);
            gameOver_panel._removeAds.gameObject.SetActive(false);
        }
    }
}
