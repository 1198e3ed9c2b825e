/*
 * Turns physics contacts into checkpoint progress. Touching or entering anything tagged
 * Checkpoint_Trigger, or entering a Finish_Line trigger, raises OnCheckpointAchieved straight
 * away. Staying inside a base or bomb trigger fills the shared progress bar over time and raises
 * the same event when it is full, or OnLevelFailed if time runs past the limit. While enabled, its
 * own OnCheckpointAchieved handler clears the accumulated time and hides the bar, so the next zone
 * starts from zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CollisionDetectionManager : MonoBehaviour
{
    private _GameManager _gameManager;

    public _GameManager _Game_Manager
    {
        get
        {
            if (_gameManager == null)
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

    private _GameplayManager mGameplayManager
    {
        get
        {
            if (_gameplayManager.IsNull())
            {
                _gameplayManager = FindObjectOfType<_GameplayManager>();
                return _gameplayManager;
            }
            else
            {
                return _gameplayManager;
            }
        }
    }

    private _UIController _uiController;

    public _UIController mUIController
    {
        get
        {
            if (_uiController.IsNull())
            {
                // Taken from the game manager's own reference rather than a scene search.
                _uiController = _Game_Manager.mUIController;
                return _uiController;
            }
            else
            {
                return _uiController;
            }
        }
    }

    /// <summary>
    /// Seconds spent inside the current zone; base and bomb zones share it, and it resets on
    /// leaving a base zone or on any checkpoint completion.
    /// </summary>
    private float _outpostTimer;
    public float timeToSecureTheBase;

    private bool _levelPassed;
    private bool isHit;

    public Checkpoint _checkpoint;
    /// <summary>
    /// Seconds a bomb zone takes to fill the bar.
    /// </summary>
    public float bombTimer = 20f;

    void OnEnable()
    {
        _levelPassed = false;
        _EventManager.OnCheckpointAchieved += Objective_Achieved;
    }

    void OnDisable()
    {
        _EventManager.OnCheckpointAchieved -= Objective_Achieved;
    }

    void Start()
    {
        isHit = false;
        _outpostTimer = 0f;
        // Overwrites any Inspector value with the current active checkpoint's timer, so a base
        // checkpoint with a 30 second clock must also be held for 30 seconds to fill the bar.
        timeToSecureTheBase = mGameplayManager.levelManagerViewPresenter._active_Level._checkpointManager._current_active_checkpoint._checkpointTimer;
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.CompareTag("Checkpoint_Trigger"))
        {
            Debug.Log("This happened");
            _EventManager.OnCheckpointAchieved.Invoke();
        }
        else if (coll.gameObject.CompareTag("Finish_Line"))
        {
            Debug.Log("This happened");

            _EventManager.OnCheckpointAchieved.Invoke();
        }
    }

    /// <summary>
    /// Forwards to the checkpoint so its counters are checked again and its UI refreshed.
    /// </summary>
    public void Checkpoint_Achieved(Checkpoint _checkpointLocal)
    {
        _checkpointLocal.Update_Checkpoint();
    }



    private void Show_Objective_Panel(string objective)
    {
        Debug.Log("Showing objective panel from Collision Detection Manager");
    }

    /// <summary>
    /// Mode 0 waits time seconds, hides the checkpoint's objective object when it has a waypoint,
    /// shows the UI again and checks the checkpoint; it needs a non-null checkpoint. Any other mode
    /// only waits.
    /// </summary>
    IEnumerator Timer(float time, int mode, Checkpoint _chkpnt = null)
    {
        Debug.Log("Timer Coroutine called");
        yield return new WaitForSeconds(time);
        switch (mode)
        {
            case 0:
                Debug.Log("Case 0");
                if (_chkpnt.waypoint_position)
                {
                    _chkpnt.Checkpoint_Objectives_GO.gameObject.SetActive(false);
                }
                mUIController.gameObject.SetActive(true);
                Checkpoint_Achieved
                    (_chkpnt);
                break;
            default:
                break;
        }
    }

    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.CompareTag("Checkpoint_Trigger"))
        {
            Debug.Log("This happened");
            _EventManager.OnCheckpointAchieved.Invoke();
        }  
    }    

    private void CollisionTimer()
    {
        isHit = false;
    }
      

    /// <summary>
    /// Image.fillAmount is clamped to 0..1, so the equality holds from the frame the time reaches
    /// the limit; e.g. 15 of 30 seconds fills half. Completion resets _outpostTimer through
    /// Objective_Achieved before the failure check below reads it.
    /// </summary>
    void OnTriggerStay(Collider coll)
    {
        if (coll.CompareTag("Srcure_The_Base_Trigger"))
        {
            _outpostTimer += Time.deltaTime;
            mUIController.Fps_Panel._progressBar.SetActive(true);
            mUIController.Fps_Panel._progressBar.transform.GetChild(0).GetComponent<Image>().fillAmount = (_outpostTimer / timeToSecureTheBase);

            if (mUIController.Fps_Panel._progressBar.transform.GetChild(0).GetComponent<Image>().fillAmount == 1)
            {
                _EventManager.OnCheckpointAchieved.Invoke();
            }
            if (_outpostTimer > timeToSecureTheBase)
            {
                _EventManager.OnLevelFailed.Invoke();
            }
        }

        else if (coll.CompareTag("Bomb"))
        {
            Debug.Log("Bomb Triggered");
            _outpostTimer += Time.deltaTime;
            mUIController.Fps_Panel._progressBar.SetActive(true);
            mUIController.Fps_Panel._progressBar.transform.GetChild(0).GetComponent<Image>().fillAmount = (_outpostTimer / bombTimer);

            if (mUIController.Fps_Panel._progressBar.transform.GetChild(0).GetComponent<Image>().fillAmount == 1)
            {
                _EventManager.OnCheckpointAchieved.Invoke();
            }
            if (_outpostTimer > bombTimer)
            {
                _EventManager.OnLevelFailed.Invoke();
            }
        }
    }

    /// <summary>
    /// Leaving a base zone discards progress; leaving a bomb zone keeps it.
    /// </summary>
    void OnTriggerExit(Collider coll)
    {
        if (coll.CompareTag("Srcure_The_Base_Trigger"))
        {
            Debug.Log("Trigger exit from secure the base trigger");
            _outpostTimer = 0;
            mUIController.Fps_Panel._progressBar.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        }
    }

    private void Objective_Achieved()
    {
        _outpostTimer = 0f;
        mUIController.Fps_Panel._progressBar.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        mUIController.Fps_Panel._progressBar.gameObject.SetActive(false);
    }
}
