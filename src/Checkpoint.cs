/*
 * Runs one mission checkpoint: each time it is enabled it resets its pickup and hit counters,
 * shows its objective, target tally and countdown in the shared UI, and ticks the countdown once a
 * second through InvokeRepeating. Other code changes the counters and calls Update_Checkpoint,
 * which raises OnCheckpointAchieved once the goal for its type is met. Enabled checkpoints handle
 * that event in Checkpoint_Completed: the clock stops, leftover seconds go to the parent manager
 * as bonus time, and either the next checkpoint by ID is activated or the level passes. Running
 * out of time raises OnLevelFailed instead.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Checkpoint : MonoBehaviour
{

    //References
    private CheckpointManager_ViewPresenter _checkpointManager_ViewPresenter;

    /// <summary>
    /// Resolved on first use from the direct parent transform, so a Checkpoint is expected to sit
    /// right under the object carrying CheckpointManager_ViewPresenter; the result is cached in the
    /// backing field.
    /// </summary>
    public CheckpointManager_ViewPresenter mCheckpointManager
    {
        get
        {
            if (_checkpointManager_ViewPresenter.IsNull())
            {
                _checkpointManager_ViewPresenter
                    = transform.parent.GetComponent<CheckpointManager_ViewPresenter>();
                return _checkpointManager_ViewPresenter;
            }
            else
            {
                return _checkpointManager_ViewPresenter;
            }
        }
    }

    private ControllersManager _controllersManager;

    private ControllersManager mControllersManager
    {
        get
        {
            if (_controllersManager.IsNull())
            {
                _controllersManager = FindObjectOfType<ControllersManager>();
                return _controllersManager;
            }
            else
            {
                return _controllersManager;
            }
        }
    }

    private _UIController _uiController;

    private _UIController mUIController
    {
        get
        {
            if (_uiController.IsNull())
            {
                _uiController = FindObjectOfType<_UIController>();
                return _uiController;
            }
            else
            {
                return _uiController;
            }
        }
    }

    [HideInInspector] public Transform waypoint_position;

    //Logic 

    [HideInInspector] public eCheckpointType _checkpointType; //Mission Checkpoint types
    public string _checkpointObjective;   //Objective to be represented for the current checkpoint
    public ObjectiveManager Checkpoint_Objectives_GO;  //Contains the reference to the objective games object.

    //Checkpoint Variables

    public int _checkpointTimer;
    public bool isActivated;
    public bool isCompleted;

    /// <summary>
    /// Position of this checkpoint in the manager's checkpoints list; Get_Next_Checkpoint treats ID
    /// + 1 as the following one, so IDs are expected to match list indices.
    /// </summary>
    [HideInInspector] public int ID;

    //UI Elements
    private Text _timerText;

    private Text TimerText
    {
        get
        {
            if (_timerText.IsNull())
            {
                _timerText = mUIController.mainUI_panel.Timer_Text;
                return _timerText;
            }
            else
            {
                return _timerText;
            }
        }
    }

    //Player Variables
    [Header("Player Variables")] 
    public int _weaponPickedup;
    public int _ammoPickedup;
    public int _targetShot;

    //Target CheckPoint Variables
    [HideInInspector] public int _weaponToPickup;
    [HideInInspector] public int _ammoToPickup;
    [HideInInspector] public int _targetsToShoot;

    /// <summary>
    /// Remaining time held as whole minutes plus seconds; Timer, Deduct_Timer and the bonus
    /// calculation all read and change this pair.
    /// </summary>
    private int minutes, seconds;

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

    private AudioSource _audioSource;

    /// <summary>
    /// The first child is expected to carry the ObjectiveManager, and this replaces whatever was
    /// assigned in the Inspector.
    /// </summary>
    void Awake()
    {
        Checkpoint_Objectives_GO = transform.GetChild(0).GetComponent<ObjectiveManager>();
    }

    void OnEnable()
    {


        // Runs on every enable, not just once, so reactivating a checkpoint restarts its counters
        // and clock from _checkpointTimer.
        Initialize_Checkpoint();
        _EventManager.OnCheckpointAchieved += Checkpoint_Completed;
    }

    void Start()
    {
        if (_checkpointType == eCheckpointType.Target_Shoot ||
            _checkpointType == eCheckpointType.Secure_The_Base)
        {
            _audioSource = GetComponent<AudioSource>();
        }
        if (_checkpointType ==eCheckpointType.Target_Shoot ||
            _checkpointType == eCheckpointType.Secure_The_Base)
        {
            _audioSource.Play();
        }
    }

    void OnDisable()
    {
        isActivated = false;
        _EventManager.OnCheckpointAchieved -= Checkpoint_Completed;
    }

    /// <summary>
    /// Called after a counter changes: refreshes the tally for shooting and base types, e.g. 3 of
    /// 10 targets shows "03 / 10", then raises the shared completion event if the goal is met.
    /// </summary>
    public void Update_Checkpoint()
    {
        Debug.Log("Update checkpoint called");
        //UI Update Objectives if they exist;
        if (_checkpointType == eCheckpointType.Target_Shoot ||
            _checkpointType == eCheckpointType.Secure_The_Base)
        {
            mUIController.Fps_Panel._targetCountPanel._countText.text =
                _targetShot.ToString("00") + " / " + _targetsToShoot.ToString("00");
        }

        //Verify if checkpoint has been completed
        if (Verify_Checkpoint_Objectives())
        {
            _EventManager.OnCheckpointAchieved.Invoke();
        }
    }

    public void Initialize_Checkpoint()
    {
        isActivated = true;

        _ammoPickedup = 0;
        _weaponPickedup = 0;
        _targetShot = 0;


        // Splits the total into minutes and seconds, e.g. 125 becomes 2 and 5 and the label reads
        // "02:05".
        minutes = _checkpointTimer / 60;
        seconds = _checkpointTimer % 60;

        if (_checkpointType == eCheckpointType.Target_Shoot || _checkpointType == eCheckpointType.Secure_The_Base)
        {
            mUIController.Fps_Panel._targetCountPanel._countText.text = _targetShot.ToString("00") + " / "
            + _targetsToShoot.ToString("00");
            mUIController.Fps_Panel._targetCountPanel.gameObject.SetActive(true);
        }
        else
        {
            mUIController.Fps_Panel._targetCountPanel.gameObject.SetActive(false);
        }

        TimerText.color = Color.white;
        // The label is written before the clock starts; with a zero delay the first Timer tick
        // comes without a wait, so the display drops one second almost at once.
        TimerText.text = minutes.ToString("00") + ":" + seconds.ToString("00");

        //Invoke Timer
        InvokeRepeating("Timer", 0, 1);

        //Set On screen Objectives
        mUIController.Fps_Panel._onScreenObjectives._objectiveText.text = _checkpointObjective;
        mUIController.Fps_Panel._onScreenObjectives.gameObject.SetActive(false);
        mUIController.Fps_Panel._onScreenObjectives.gameObject.SetActive(true);

    }

    /// <summary>
    /// Stops the countdown before reading it, so the bonus is the time left at the moment of
    /// completion; e.g. 1:30 left passes 90 seconds to Add_Bonus_Time.
    /// </summary>
    public void Checkpoint_Completed()
    {
        mUIController.Fps_Panel._onScreenObjectives.Checkpoint_Completed();
        Debug.Log("Checkpoint completed called");
        CancelInvoke("Timer");
        isCompleted = true;

        //Update Remaining Timer

        int remainingTimer_local = (minutes * 60) + seconds;

        //Shut down Tasks Canvas
        mUIController.Fps_Panel._targetCountPanel.gameObject.SetActive(false);

        // Finish-line checkpoints skip the bonus; the last checkpoint of any type also reports its
        // leftover seconds upward through Set_Remaining_Timer.
        if (_checkpointType != eCheckpointType.Finish_Line)
        {
            GetComponentInParent<CheckpointManager_ViewPresenter>().Add_Bonus_Time(remainingTimer_local);
        }
        Get_Next_Checkpoint();
    }

    /// <summary>
    /// With ID 2 in a list of 5, the manager is moved to index 3, the checkpoint it then reports as
    /// current is activated and this one is deactivated, which unsubscribes it in OnDisable; with
    /// ID 4 the level is over.
    /// </summary>
    private void Get_Next_Checkpoint()
    {
        if ((ID + 1) < mCheckpointManager.checkpoints.Count)
        {
            mCheckpointManager.Update_CheckpointManager(ID + 1);
            Debug.Log("Getting Next checkopoint: " +
                      mCheckpointManager.checkpoints[mCheckpointManager._current_active_checkpoint.ID].gameObject.name);
            Debug.Log("Next checkpoint id: " + mCheckpointManager._current_active_checkpoint.ID);
            mCheckpointManager.checkpoints[mCheckpointManager._current_active_checkpoint.ID].gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            Debug.Log("Level Completed");

            gameObject.SendMessageUpwards("Set_Remaining_Timer", (minutes * 60) + seconds);
            _EventManager.OnLevelPassed.Invoke();
            //Invoke level complete event
        }
    }

    /// <summary>
    /// Counts must equal the goals exactly. Types other than weapon-and-ammo fetching, target
    /// shooting and base securing always return false here, so they complete only when something
    /// else raises the event.
    /// </summary>
    private bool Verify_Checkpoint_Objectives()
    {
        if (_checkpointType == eCheckpointType.Fetch_Weapon_N_Ammo)
        {
            if (_ammoPickedup == _ammoToPickup && _weaponPickedup == _weaponToPickup)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else if (_checkpointType == eCheckpointType.Target_Shoot || _checkpointType == eCheckpointType.Secure_The_Base)
        {
            if (_targetShot == _targetsToShoot)
            {
                return true;
            }
            else
                return false;
        }
        else
            return false;
    }

    /// <summary>
    /// Runs once a second. The check lets the clock reach 00:00 and step once more: minutes becomes
    /// -1 and seconds 59, the label is left alone, and the following tick takes the failure branch.
    /// </summary>
    private void Timer()
    {
        //Checking Timer Tilt
        if (minutes >= 0 && seconds >= 0)
        {
            seconds--;

            if (seconds < 0)
            {
                minutes--;
                seconds = 59;
            }

            // In the last ten seconds, e.g. from 00:10 down to 00:00, the label turns red and a
            // DOTween punch scale pulses it on each tick.
            if (minutes <= 0 && seconds <= 10)
            {
                TimerText.color = Color.red;
                TimerText.transform.DOPunchScale(
                    new Vector3(TimerText.transform.localScale.x + 0.02f, TimerText.transform.localScale.y + 0.02f),
                    0.3f, 1, 0.2f);
            }

            if (minutes >= 0)
            {
                TimerText.text = minutes.ToString("00") + ":" + seconds.ToString("00");
            }
        }
        //Level Failed timer has alredy run out
        else
        {
            Debug.Log("Level Failed");
            CancelInvoke("Timer");
            _EventManager.OnLevelFailed.Invoke();
        }
    }

    /// <summary>
    /// Removes sec seconds, borrowing whole minutes while any remain: 1:05 minus 20 becomes 0:45.
    /// With no minutes left seconds stays negative, e.g. 0:05 minus 20 gives -15, and the next
    /// Timer tick fails the level.
    /// </summary>
    public void Deduct_Timer(int sec)
    {
        //TImer deducted from trees
        Debug.Log("Deduct timer called: " + sec + " seconds");
        seconds -= sec;
        while (seconds < 0 && minutes > 0)
        {
            minutes--;
            seconds += 60;
        }
    }
}
