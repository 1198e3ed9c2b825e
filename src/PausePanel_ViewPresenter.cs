/*
 * Holds a Text reference for the objective text on the pause panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PausePanel_ViewPresenter : MonoBehaviour {

    public Text _objectiveText;

}
