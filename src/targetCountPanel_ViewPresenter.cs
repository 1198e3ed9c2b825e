/*
 * Exposes one UI Text field for other scripts to fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class targetCountPanel_ViewPresenter  : MonoBehaviour {
	public Text _countText;
}
