using UnityEngine;

/// <summary>
/// Has no behaviour of its own; it serves as a marker that the objectives manager looks up on its
/// children.
/// </summary>
public class ObjectiveManager :MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
