/*
 * Fetches the game manager on first use, looks up the CheckpointManager_ViewPresenter two levels
 * up at Start and logs when none is found, and logs when a collider tagged "helicopter" leaves its
 * trigger.
 */
using UnityEngine;

public class Checkpoint_Behaviour : MonoBehaviour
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

    CheckpointManager_ViewPresenter checkpoint_parent;

    void Start()
    {
        // Expects the grandparent in the hierarchy to hold the manager.
        checkpoint_parent = transform.parent.parent.GetComponent<CheckpointManager_ViewPresenter>();
        if (!checkpoint_parent)
        {
            Debug.Log("checkpoint parent is still null");
        }
    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.tag == "helicopter")
        {
            Debug.Log("Deactivating switching button");
        }
    }

}
