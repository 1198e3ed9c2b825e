/*
 * Registers each child of this object as a Checkpoint, in child order, and hides it.
 * Init_Checkpoint then shows the first checkpoint and marks it current. Add_Bonus_Time adds time
 * to the checkpoint after the current one.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CheckpointManager_ViewPresenter : MonoBehaviour
{

    private _GameplayManager _gameplayManager;
    public _GameplayManager mGameplayManager {
        get {
            if (_gameplayManager.IsNull()) {
                _gameplayManager = FindObjectOfType<_GameplayManager>();
            }
            return _gameplayManager;
        }
    }
    public List<Checkpoint> checkpoints;
    public Checkpoint _current_active_checkpoint;

    void Awake() {
        Debug.Log("=-=-= Awake of CheckpointManager_ViewPresenter called =-=-=-");
        for (int i = 0; i < transform.childCount; i++)
        {
            // Each ID equals its index in checkpoints. Add_Bonus_Time relies on this to find the
            // next checkpoint as ID + 1.
            transform.GetChild(i).GetComponent<Checkpoint>().ID = i;
            checkpoints.Add(transform.GetChild(i).GetComponent<Checkpoint>());
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void Init_Checkpoint() {
        // With no children, checkpoints[0] throws.
        checkpoints[0].gameObject.SetActive(true);
        _current_active_checkpoint = checkpoints[0];
    }

    void OnDisable()
    {
        
    }

    public void Toggle_Checkpoint() {
    }

    public void Update_CheckpointManager(int id){
        _current_active_checkpoint = checkpoints[id];
    }

    public void Add_Bonus_Time(int time) {
        // No bonus is added when the current checkpoint is the last one. For example, with 3
        // checkpoints and current ID 2, the test 3 < 3 fails.
        if (_current_active_checkpoint.ID + 1 < checkpoints.Count)
        {
            Debug.Log("Adding bonus time: "+ time);
            Debug.Log("Next checkpoint: "+ checkpoints[_current_active_checkpoint.ID + 1].name);
            checkpoints[_current_active_checkpoint.ID + 1]._checkpointTimer += time;
        }
    }
}
