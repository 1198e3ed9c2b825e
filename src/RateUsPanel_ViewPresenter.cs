using UnityEngine;

/// <summary>
/// Has no behaviour of its own; it only marks the rate-us panel.
/// </summary>
public class RateUsPanel_ViewPresenter : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
}
