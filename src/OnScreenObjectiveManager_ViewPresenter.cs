using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The on-screen objective banner of the active checkpoint.
/// </summary>
public class OnScreenObjectiveManager_ViewPresenter : MonoBehaviour
{
	public Text _objectiveText;

	public void Checkpoint_Completed ()
	{
		_objectiveText.text = "Checkpoint Completed";
	}
}
