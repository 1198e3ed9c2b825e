/*
 * Rotates OriginTransform about its own up axis each frame by the Horizontal CnInputManager axis,
 * scaled by frame time and RotationSpeed.
 */
using CnControls;
using UnityEngine;

namespace Examples.Scenes.TouchpadCamera
{
    public class RotateCamera : MonoBehaviour
    {
        public Transform OriginTransform;
        public float RotationSpeed = 15f;

        public void Update()
        {
            var hAxis = CnInputManager.GetAxis("Horizontal");
            OriginTransform.Rotate(Vector3.up, hAxis*Time.deltaTime*RotationSpeed);
        }
    }
}
