/*
 * Holds the level-complete buttons. On Start it hides the next button when the gameplay manager's
 * selectLevel is Level_10, finding the _GameManager on first use.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplete_ViewPresenter : MonoBehaviour
{
    private _GameManager _gameManager;
    public _GameManager _Game_Manager {
        get {
            if (_gameManager == null) {
                _gameManager = FindObjectOfType<_GameManager>();
            }
            return _gameManager;
        }
    }


    public Button next_btn, restartLevel_btn, mainMenu_btn,_removeAds;

    // Use this for initialization
    void Start()
    {
        if (_Game_Manager.mGameplayManager.selectLevel == eLevelSelect.Level_10)
            next_btn.gameObject.SetActive(false);
    }

  
}
