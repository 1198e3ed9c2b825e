/*
 * Registers each child Level in child order, giving it its index as ID and hiding it. On Start it
 * shows one level: the saved current level number, or selectLevel cast to int in debug mode.
 * Manager references are found on first use and cached. Update_LevelViewPresenter re-reads which
 * level is activated. Update_Leaderboard_Scores sums the stored score of every child level and
 * submits the total through the Google plugin.
 */
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SceneManagement;
public class LevelManager_ViewPresenter : MonoBehaviour
{
    private _GameManager _gameManager;
    public _GameManager mGameManager {
        get {
            if (_gameManager == null) {
                _gameManager = FindObjectOfType<_GameManager>();
            }
            return _gameManager;
        }
    }

    private ControllersManager _controllersManager;
    public ControllersManager mControllersManager {
        get {
            if (_controllersManager.IsNull()) {
                _controllersManager = FindObjectOfType<ControllersManager>();
            }
            return _controllersManager;
        }
    }

    private _GameplayManager _gameplayManager;
    public _GameplayManager mGameplayManager {
        get {
            if (_gameplayManager.IsNull()) {
                _gameplayManager = FindObjectOfType<_GameplayManager>();
            }
            return _gameplayManager;
        }
    }

    private _DataManager _dataManager;
    private _DataManager mDataManager {
        get {
            if (_dataManager.IsNull()) {
                // The data manager is taken from the game manager rather than searched for in the
                // scene.
                _dataManager = mGameManager.mDataManager;
            }
            return _dataManager;
        }
    }
    public List<Level> levels;
    public Level _active_Level;
    public GooglePlugin _googlePlugin;

    void Awake() {
         
        for(int i = 0;i < transform.childCount;i++){
            levels.Add(transform.GetChild(i).GetComponent<Level>());

            transform.GetChild(i).GetComponent<Level>().ID = i;
            transform.GetChild(i).gameObject.SetActive(false);
           
        }
    }

    private void Start() {
        if (!mGameplayManager.Debug_Mode)
        {
            Load_Level(mDataManager.CurrentLevelNo);
        }
        else {
            Load_Level((int)mGameplayManager.selectLevel);
        }
    }

    public void Load_Level(int selected_Level)
    {
        // Numbers at or above the child count are ignored, and no level is shown. For example,
        // with 10 children, 10 does nothing.
        if (selected_Level < transform.childCount)
        {
            levels[selected_Level].gameObject.SetActive(true);
            _active_Level = levels[selected_Level];
        }
    }

    public void Update_LevelViewPresenter() {
        Debug.Log("---- Setting Active level in LevelManager_ViewPresenter");
        for (int i = 0; i < levels.Count; i++) {
            // If several levels are activated, the last in list order wins. If none is,
            // _active_Level keeps its previous value.
            if (levels[i].isActivated) {
                _active_Level = levels[i];
            }
        }
    }


    public void Update_Leaderboard_Scores() {
        int total_score =0;
        // Loops over the child count, so every registered level's score is included.
        for (int i = 0; i < transform.childCount; i++)
        {
            Debug.Log("Level "+ i + " score : "+ _DataManager.GetLevelScore(i));
            total_score += _DataManager.GetLevelScore(i);
        }
        Debug.Log("Total score to push: "+ total_score);
        _googlePlugin.SubmitScore(total_score);
    }

}
