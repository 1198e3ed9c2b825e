/*
 * Finds the GameObject named UI on demand and caches its _UIController component.
 */
using UnityEngine;

public class CharacterSelectionViewPresenter : MonoBehaviour
{
    private _UIController _uiController;
    public _UIController mUIController {
        get {
            if (_uiController.IsNull()) {
                _uiController = GameObject.Find("UI").GetComponent<_UIController>();
            }
            return _uiController;
        }
    }
}
