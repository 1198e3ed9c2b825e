using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    
    /// <summary>
    /// Expects a rig of Camera Rig &gt; Pivot &gt; Camera, with this script on the root.
    /// </summary>
    public abstract class PivotBasedCameraRig : AbstractTargetFollower
    {
        // This script is designed to be placed on the root object of a camera rig,
        // comprising 3 gameobjects, each parented to the next:

        // 	Camera Rig
        // 		Pivot
        // 			Camera

        protected Transform m_Cam; 
        protected Transform m_Pivot; 
        protected Vector3 m_LastTargetPosition;


        

        // Use this for initialization
        protected virtual void Awake()
        {
            // find the camera in the object hierarchy
            m_Cam = GetComponentInChildren<Camera> ().transform;
            // The pivot is the camera's direct parent, so the camera must sit directly under the
            // pivot.
            m_Pivot = m_Cam.parent;
        }

    }
}
