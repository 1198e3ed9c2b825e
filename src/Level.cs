/*
 * Runs one level's lifecycle. Awake reads the child hierarchy, OnEnable subscribes to the pass and
 * fail events and shows the objective or cutscene UI, and Start sums the checkpoint timers into
 * levelTimer. Initialize_Level runs after the starting cutscene and places the controller at the
 * start position. Update_Level compares the enemies defeated with the number required and raises
 * the pass event. The handler for that event marks the level complete and unlocks the next one.
 * Each manager is looked up once when first used and then cached.
 */
using UnityEngine;
using System.Linq;

[System.Serializable]
public class LevelObjective{
	[Header("Objectives")]
	public string _captionObjective;
	public string[] _primaryObjective;	
	public string[] _secondaryObjective;

	[Space(8)]
	public float _enemies;
	public float _hostages;

	/// <summary>
	/// Zeroes only the counters; the objective strings are left as they are.
	/// </summary>
	public void Reset(){
		_enemies = _hostages = 0;
	}
}

public class Level : MonoBehaviour {
	_GameManager _gameManager;
	public _GameManager mGameManager {
		get {
			if (_gameManager == null) {
				_gameManager = FindObjectOfType<_GameManager> ();
			}
			return _gameManager;
		}
	}

	/// <summary>
	/// Taken from the game manager instead of searched for in the scene, so it needs mGameManager
	/// to resolve.
	/// </summary>
	_DataManager _dataManager;
	_DataManager mDataManager {
		get {
			if (_ClassExtensions.IsNull (_dataManager)) {
				_dataManager = mGameManager.mDataManager;
			}
			return _dataManager;
		}
	}

	_UIController _uiController;
	_UIController mUIController {
		get {
			if (_ClassExtensions.IsNull (_uiController)) {
				_uiController = FindObjectOfType<_UIController> ();
			}
			return _uiController;
		}
	}


	ControllersManager _controllersManager;
	public ControllersManager mControllersManager{
		get {
			if (_ClassExtensions.IsNull (_controllersManager)) {
				_controllersManager = FindObjectOfType<ControllersManager>();
			}
			return _controllersManager;
		}
	}

	_SoundManager _soundManager;
	_SoundManager mSoundManager{
		get {
			if (_ClassExtensions.IsNull (_soundManager)) {
				_soundManager = FindObjectOfType<_SoundManager> ();
			}
			return _soundManager;
		}
	}

	public int ID;

	public eLevelSelect _currentLevel; 
	public eLevelType _levelType;

	[Header("Level Objectives")]
	public LevelObjective _levelObjectiveToAchieve;
	public CheckpointManager_ViewPresenter _checkpointManager;

	[Header("Level Timer")]
	public int levelTimer;

	[Header("Checklist")]
	public bool _showObjectivePanel;
	public bool isActivated;
	public bool isCompleted;
	public bool isLocked;
	public bool objectivesAchieved;
	private bool _levelFailed;

	[Space(5)]
	public bool _hasStartingCutscene;
	public bool _hasEndingCutscene;

	[Header("Sounds")]
	public AudioClip _clockTickSound;
	public AudioClip _levelFailedSound;
	public AudioClip _levelCompleteSound;
	public AudioSource _audioSource;

	[Header("Objectives that are achieved")]
	public LevelObjective _objectivesAchieved;

	[Header("Level Stats")]
	public int _levelHighScore;
	public int _headshotCount;
	public float _levelbestTime;

	private CutSceneManager_ViewPresenter _cutsceneManager;
	private Transform _levelStartingPosition;

	/// <summary>
	/// Depends on the child order: child 0 is the starting position and child 1 must carry the
	/// CheckpointManager_ViewPresenter.
	/// </summary>
	void Awake(){
		// Get cutscene manager
		_cutsceneManager = transform.GetComponentInChildren<CutSceneManager_ViewPresenter> ();
		_levelStartingPosition = transform.GetChild (0).transform;
		_checkpointManager = transform.GetChild (1).GetComponent<CheckpointManager_ViewPresenter> ();
	}

	void OnEnable() {
		Debug.Log (gameObject.name);
		// These subscriptions are removed in OnDisable, so only enabled levels react to the pass
		// and fail events.
		_EventManager.OnLevelPassed += Level_Passed;
		_EventManager.OnLevelFailed += Level_Failed;

		// without starting and ending cutscene
		if (!_hasStartingCutscene && !_hasEndingCutscene) {
			// This branch and the starting-cutscene branch both read _primaryObjective[0], so the
			// array needs at least one entry.
			mUIController.Objective_Panel.text_caption.text = _levelObjectiveToAchieve._primaryObjective [0];
			mUIController.Objective_Panel.gameObject.SetActive (true);
		} 
		// with starting cutscene
		else if(_hasStartingCutscene){ 
			// The starting cutscene takes precedence when both cutscene flags are set; the last
			// branch runs only for an ending-only level.
			Debug.Log ("Has Starting Scene");
			mUIController._faderManager.FadeOut1 ();
			mUIController.Show_Cutscene_Panel (true);
			mUIController._cutscenePanel.Set_Objective_Text (_levelObjectiveToAchieve._primaryObjective [0]);
		}
		else{
			Debug.Log ("Has Ending Cutscene");
			mUIController._faderManager.FadeOut1 ();
			mUIController.Show_Cutscene_Panel (true);
			mUIController._cutscenePanel.Ending_Cutscene_End (10);
		}
		_levelFailed = false;
	}

	void Pause_Timescale(){
		Debug.Log ("--- >>> Doing Timescale 0 :D");
		Time.timeScale = 0;
	}

	// Use this for initialization
	void Start () {
		levelTimer = 0;
		// levelTimer is the total of all checkpoint timers. For example, checkpoints of 30 and 45
		// give 75.
		for (int i = 0; i < _checkpointManager.checkpoints.Count; i++) {
			levelTimer += _checkpointManager.checkpoints [i]._checkpointTimer;
		}
		Debug.Log ("Main Timer: " + levelTimer);
		_objectivesAchieved.Reset ();
		MoPubAds.hideBanner ();
	}

    private void OnDisable()
    {
        _EventManager.OnLevelPassed -= Level_Passed;
        _EventManager.OnLevelFailed -= Level_Failed;
        isActivated = false;
    }

    /// <summary>
    /// Called from Start_Cutscene_Completed. For tutorial levels the TutorialManager is initialised
    /// before the buttons are hidden; its first step only touches the movement controls, so hiding
    /// the buttons afterwards does not undo it.
    /// </summary>
    public void Initialize_Level(){
		_checkpointManager.Init_Checkpoint ();

		// If TutorialLevel, Init TutorialManager
		if (_levelType == eLevelType.Tutorial)
			GetComponent<TutorialManager> ().Init ();
		
		mControllersManager.Toggle_Controller (true, _levelStartingPosition);
		mUIController.mainUI_panel.LevelText.text = gameObject.name;

		//If Current scene is tutorial level then toggle off all control buttons
		if (_levelType == eLevelType.Tutorial) {
			// These buttons stay hidden until TutorialManager.Set_Objective turns them back on,
			// one per tutorial step.
			mUIController.Fps_Panel.btn_action.gameObject.SetActive (false);
			mUIController.Fps_Panel.btn_crouch.gameObject.SetActive (false);
			mUIController.Fps_Panel.btn_fire.gameObject.SetActive (false);
			mUIController.Fps_Panel.btn_jump.gameObject.SetActive (false);
			mUIController.Fps_Panel.btn_reload.gameObject.SetActive (false);
			mUIController.Fps_Panel.btn_zoom.gameObject.SetActive (false);
		}
		isActivated = true;

		// Needs at least one clip in the sound manager's Sfx_RadioCalls.
		_audioSource.PlayOneShot (mSoundManager.Sfx_RadioCalls[0]);


	}

	public void Level_Passed(){
		Debug.Log ("Level Passed called from Level.cs");

		isCompleted = true;
        // Sets the unlocked count to the next level's index: completing the level with ID 3 sets
        // it to 4.
        mDataManager.LevelsUnlocked = ID+1;

		_audioSource.clip = _levelCompleteSound;
		_audioSource.Play ();

		Debug.Log ("Remaining time: " + levelTimer);

		Debug.Log ("TOTAL UNLOCKED LEVELS: "+ mDataManager.LevelsUnlocked);

		// Update Leaderboard with Level props. 
		SendMessageUpwards ("Update_Leaderboard_Scores");
	}

	public void Level_Failed(){
		isCompleted = false;
		_CustomUtilities.PersistentSingleton<_EventManager>.Instance._winCounter = 0;

		// If no AudioSource was assigned in the inspector, falls back to the one on this
		// GameObject.
		if (_audioSource == null) {
			Debug.Log ("AudioSource is NULL " + transform.name);
			_audioSource = GetComponent<AudioSource> ();
		}
		Debug.Log (_audioSource);
		Debug.Log (_audioSource.clip);
		_audioSource.clip = _levelFailedSound;
		_audioSource.loop = false;
		_audioSource.Play ();
	}

	public void TimeOut_Level_Failed(){
		isCompleted = false;
		_CustomUtilities.PersistentSingleton<_EventManager>.Instance._winCounter = 0;
	}

   /// <summary>
   /// Because of short-circuiting, objectivesAchieved is assigned only while the level is not
   /// completed. Raising OnLevelPassed runs Level_Passed, which sets isCompleted, so later calls
   /// cannot raise the event again.
   /// </summary>
   public void Update_Level(){
		// Validate Level Objectives
		if (!isCompleted && (objectivesAchieved = Check_Objectives ()))
			_EventManager.OnLevelPassed ();
	}

	/// <summary>
	/// Returns true only once the achieved enemy count reaches the required count. Both values are
	/// floats, so 3 reaches 3 exactly.
	/// </summary>
	bool Check_Objectives(){
		Debug.Log ("Check_Objectives called");

		// If enemies defeated
		if (_objectivesAchieved._enemies >= _levelObjectiveToAchieve._enemies) {
			return true;
		} else {
			// Update_Level_Enemies is still called here, but the method returns false whichever
			// way it answers.
			if(Update_Level_Enemies())
			return false;
		}

		return false;
	}

	public bool Update_Level_Enemies(){
		Debug.Log ("Update_Level_Enemies called");
		if (_currentLevel == eLevelSelect.Level0_1)
			return true;
		else
			return false;
	}

	void Show_Objective_Panel(string objective){
		Debug.Log ("Showing objective panel from Level.cs");
		mUIController.Show_Checkpoint_Panel (objective);
	}

	void ToggleTimer(){
		
	}

	public void Start_Cutscene_Completed(){
		Debug.Log ("Start Cutscene completed");
		_cutsceneManager.gameObject.SetActive (false);
		Initialize_Level ();
	}

	/// <summary>
	/// Stores levelTimer minus the given value as the best time. With levelTimer 75 and 20 passed
	/// in, 55 is saved for this level's ID.
	/// </summary>
	public void Set_Remaining_Timer(float timer){
		Debug.Log ("I am in love with you baby !! "+ timer);
		var rTimer = levelTimer - timer;
		_DataManager.SetLevelBestTime (ID, rTimer);
	}
}
