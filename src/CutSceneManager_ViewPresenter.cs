/*
 * Holds the camera and objective text for a cutscene, plus a _UIController that is searched for in
 * the scene on first access and then cached.
 */
using UnityEngine;

/// <summary>
/// Cut scene manager_ view presenter.
/// </summary>

public class CutSceneManager_ViewPresenter : MonoBehaviour
{
    private _UIController _uiController;
    public _UIController mUIController
    {
        get
        {
            if (_uiController.IsNull())
            {
                _uiController = FindObjectOfType<_UIController>();
                return _uiController;
            }
            else
            {
                return _uiController;
            }
        }
    }

    public Camera _cutSceneCamera;

    public string _cutSceneObjective;

}
