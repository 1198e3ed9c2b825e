/*
 * Holds the game-over buttons and resolves the _GameManager on demand. It uses the inspector field
 * when that is set, otherwise the component on the object tagged Manager.
 */
using UnityEngine;
using UnityEngine.UI;


public class Gameover_ViewPresenter : MonoBehaviour
{
    GameObject manager;
    public Button _removeAds;
    [SerializeField]
    private _GameManager _gameManager;
    public Button restartLevel_btn, mainMenu_btn;

    public GameObject Manager {
        get {
            // The tag lookup runs only while the cached reference is null.
            if (manager == null) {
                manager = GameObject.FindGameObjectWithTag("Manager");
            }
            return manager;
        }
    }

    public _GameManager _Game_Manager {
        get {
            if (_gameManager == null) {
                _gameManager = Manager.GetComponent<_GameManager>();
            }
            return _gameManager;
        }
    }

    // Use this for initialization
    void Start()
    {

    }
}
