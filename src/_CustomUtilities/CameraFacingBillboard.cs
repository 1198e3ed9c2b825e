/*
 * Turns its object every frame to face the same way as a camera, using the assigned camera or
 * falling back to the main camera.
 */
using UnityEngine;

namespace _CustomUtilities
{
	public class CameraFacingBillboard : MonoBehaviour
	{
		public Camera active_camera;
		public Camera m_Camera
		{
			get 
			{
				if (active_camera == null) {
					active_camera = Camera.main;
				}
				return active_camera;
			}
		}
		void Update()
		{
			if(m_Camera)
			{
				// Looks at a point one unit ahead along the camera's forward axis, with the
				// camera's up, so the object copies the camera's rotation instead of pointing at
				// the camera's position.
				transform.LookAt(transform.position + m_Camera.transform.rotation * Vector3.forward, m_Camera.transform.rotation * Vector3.up);

			}
		}


	}
}
