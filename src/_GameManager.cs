/*
 * Central access point to the other managers, each found on first use and cached. The scene and
 * event managers come from their singleton instances, the data and gameplay managers from the same
 * GameObject, and the sound, UI and controllers managers by searching the scene. It also holds the
 * current game state and shared keys, resets the time scale in Awake, and provides a coroutine
 * that enables an object after a delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class _GameManager : MonoBehaviour 
{
	private _SceneManager _sceneManager;
	public _SceneManager mSceneManager
	{
		get
		{
			if (_sceneManager.IsNull())
			{
				_sceneManager = _SceneManager.Instance;
			}
			return _sceneManager;
		}
	}
	private _SoundManager _soundManager;
	public _SoundManager mSoundManager
	{
		get
		{
			if (_soundManager.IsNull())
			{
				_soundManager = FindObjectOfType<_SoundManager>();
			}
			return _soundManager;
		}
	}
	private _EventManager _eventManager;
	public _EventManager mEventManager
	{
		get
		{
			if (_eventManager.IsNull())
			{
				_eventManager = _EventManager.Instance;
			}
			return _eventManager;
		}
	}
	private _DataManager _dataManager;
	public _DataManager mDataManager
	{
		get
		{
			if (_dataManager.IsNull())
			{
				// GetComponent means _DataManager must sit on this same GameObject, otherwise this
				// returns null.
				_dataManager = GetComponent<_DataManager>();
			}
			return _dataManager;
		}
	}
	private _GameplayManager _gameplayManager;
	public _GameplayManager mGameplayManager
	{
		get
		{
			if (_gameplayManager.IsNull())
			{
				_gameplayManager = GetComponent<_GameplayManager> ();
			}
			return _gameplayManager;
		}
	}
	private _UIController _uiController;
	public _UIController mUIController
	{
		get
		{
			if (_uiController.IsNull())
			{
				_uiController = FindObjectOfType<_UIController>();
			}
			return _uiController;
		}
	}
	private ControllersManager _controllersManager;
	public ControllersManager mControllersManager
	{
		get
		{
			if (_controllersManager.IsNull())
			{
				_controllersManager = FindObjectOfType<ControllersManager> ();
			}
			return _controllersManager;
		}
	}
	public eGameState currentGameState;


	public const string RemoveAds_IAP_Key = "com.uasc.removeads";
	public const string Tutorial_key_Prefs = "Tutorial_Shown";

	void Awake ()
	{
		// Awake runs before any Start in the scene, so gameplay begins at normal speed even if an
		// earlier scene changed the time scale.
		Time.timeScale = 1;
	}

    /// <summary>
    /// Must be started with StartCoroutine; WaitForSeconds uses scaled time, so the delay does not
    /// advance while timeScale is 0.
    /// </summary>
    public IEnumerator Timer_To_Activate_Object(float time, GameObject go)
    {
        yield return new WaitForSeconds(time);
        go.SetActive(true);
    }
}
