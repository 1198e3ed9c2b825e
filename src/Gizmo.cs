/*
 * Draws a red one-unit wire cube at the object's position in the Scene view.
 */
using UnityEngine;

public class Gizmo : MonoBehaviour {

	void OnDrawGizmos() { 
    	Gizmos.color=Color.red;
    	Gizmos.DrawWireCube(transform.position,new Vector3(1,1,1));
	} 
}
