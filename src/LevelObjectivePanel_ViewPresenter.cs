/*
 * Holds a reference to the _objectiveText Text component for the objective panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelObjectivePanel_ViewPresenter : MonoBehaviour
{

    public Text _objectiveText;

}
