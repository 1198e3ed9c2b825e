/*
 * Holds references to the first-person HUD controls that other scripts show and hide. On Start it
 * hides the progress bar and the target-count panel, and it keeps the objective panel only when
 * the gameplay manager reports Level_1.
 */
using UnityEngine;
using UnityEngine.UI;
public class FpsPANEL_ViewPresenter : MonoBehaviour {
	private _GameplayManager _gameplayManager;

	public GameObject _touchpad;
	public GameObject _movementJoystick;
	public Button btn_fire;
	public Button btn_action;
	public Button btn_jump;
	public Button btn_crouch;
	public Button btn_reload;
	 
	public Button btn_zoom;

	public Text _scorePromptText;

	public GameObject objectivePanel;

	public OnScreenObjectiveManager_ViewPresenter _onScreenObjectives;

	public targetCountPanel_ViewPresenter _targetCountPanel;

	/// <summary>
	/// Finds the scene's gameplay manager on first access and caches it, so Start pays for the
	/// scene search only once.
	/// </summary>
	private _GameplayManager mGameplayManager {
		get {
			if (_ClassExtensions.IsNull (_gameplayManager))
				_gameplayManager = FindObjectOfType<_GameplayManager>();
			return _gameplayManager;
		}
	}

	public GameObject _movementTouchControls;
	public GameObject _progressBar;

    private void Start() {
        // Only Level_1 keeps the objective panel visible at start; every other level hides it.
        if (mGameplayManager.selectLevel != eLevelSelect.Level_1) {
            objectivePanel.SetActive(false);
        }
        // The progress bar and target-count panel are hidden on every level, whatever level is
        // selected.
        _progressBar.SetActive(false);
        _targetCountPanel.gameObject.SetActive(false);
    }


}
