/*
 * Clears its level-failed flag each time the component is enabled.
 */
using UnityEngine;

public class WaterCollision : MonoBehaviour {
	private bool _levelFailed;

	void OnEnable () {
		_levelFailed = false;
	}

	void OnCollisionEnter(Collision coll){
	}
}
