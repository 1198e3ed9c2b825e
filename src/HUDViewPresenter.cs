/*
 * Gives HUD code lazy access to the _UIController component on the scene object named UI.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HUDViewPresenter : MonoBehaviour
{

    #region Component singletons

    //UI control instance
    _UIController _uiController;
    public _UIController mUIController
    {
        get
        {
            // The scene is searched by name only when IsNull reports no cached controller; later
            // reads reuse the stored one.
            if (_uiController.IsNull())
            {
                _uiController = GameObject.Find("UI").GetComponent<_UIController>();
            }
            return _uiController;

        }

    }
    #endregion
}
