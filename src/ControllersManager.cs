/*
 * Switches between the first-person player and the UI-driven controls. Start hides the FPS player.
 * Toggle_Controller first moves the player to an optional sample transform, then shows or hides it
 * and tells the UI controller to switch its controls to match.
 */
using UnityEngine;

public class ControllersManager : MonoBehaviour 
{

	private _UIController _uiController;

	public _UIController mUIController
	{
		get
		{
			if (_uiController.IsNull ())
			{
				_uiController = FindObjectOfType<_UIController> ();
			}
			return _uiController;
		}
	}
	public FpsManager_ViewPresenter _fpsPlayer;

	void Start () 
	{
		_fpsPlayer.gameObject.SetActive (false);
	}

	public void Toggle_Controller (bool value, Transform _sampleTransformOfPlayer = null)
	{
		Adjust_Transform_of_FPS (_sampleTransformOfPlayer);
		_fpsPlayer.gameObject.SetActive (value);
		mUIController.Switch_Controllers_UI (value);
	}

	public void Adjust_Transform_of_FPS (Transform _sampleTransform)
	{
		if (_sampleTransform != null)
		{
			_fpsPlayer._fpsPlayer.transform.position = _sampleTransform.position;
			// Copies pitch and yaw but forces roll to zero, so a sample at (10, 90, 5) places the
			// player at (10, 90, 0).
			_fpsPlayer._fpsPlayer.transform.rotation = Quaternion.Euler (
				_sampleTransform.rotation.eulerAngles.x, 
				_sampleTransform.rotation.eulerAngles.y,
				0
			);
		}
	}

}
