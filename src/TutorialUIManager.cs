/*
 * Handles taps on the tutorial's objective panel and hides the ad banner on Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialUIManager : MonoBehaviour {
	private TutorialManager _tutorialManager;

	public TutorialManager mTutorialManager{
		get{
			if (_ClassExtensions.IsNull (_tutorialManager)) {
				_tutorialManager = FindObjectOfType<TutorialManager> ();

			}
			return _tutorialManager;
		}
	}

	public Text _objectiveText;
	public GameObject _objectivePanel;


    void Start(){
        MoPubAds.hideBanner();
    }

	// Actions
	public void Objective_OK_Pressed(){
		// After the panel is dismissed, the next objective is scheduled seven seconds later.
		_objectivePanel.gameObject.SetActive (false);

		// Invoke calls the method by name, so the string must match the method's name in
		// TutorialManager.
		mTutorialManager.Invoke ("Next_Objective", 7f);
	}

	// Resetting the level
	public void Reset_UI(){
		Debug.Log ("Reset UI called");
	}
}
