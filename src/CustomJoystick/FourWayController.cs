using UnityEngine;
using CnControls;

namespace CustomJoystick
{
    public class FourWayController : MonoBehaviour
    {
        private Transform _mainCameraTransform;

        /// <summary>
        /// Order matters on ties: the comparison below is strict, so the earlier entry wins.
        /// </summary>
        Vector3[] directionalVectors = { Vector3.forward, Vector3.back, Vector3.right, Vector3.left };

        void Awake()
        {
            _mainCameraTransform = Camera.main.transform;
        }

        void Update()
        {
            var input = new Vector3(CnInputManager.GetAxis("Horizontal"), 0, CnInputManager.GetAxis("Vertical"));

            // early out if we don't have any input
            if (input.sqrMagnitude < 0.00001f) return;

            // Picks the axis with the largest dot product with the input. For input (0.6, 0, 0.8),
            // forward scores 0.8 and beats right at 0.6.
            var closestDirection = directionalVectors[0];
            float dotProduct = Vector3.Dot(input, closestDirection);

            for (int i = 1; i < directionalVectors.Length; i++)
            {
                float tempProduct = Vector3.Dot(input, directionalVectors[i]);
                if (tempProduct > dotProduct)
                {
                    closestDirection = directionalVectors[i];
                    dotProduct = tempProduct;
                }
            }

            // convert and normalized to be relative to the camera and useable with move
            var dir = _mainCameraTransform.TransformDirection(closestDirection);
            // Height is dropped and the length normalized, giving one unit per second. If only a
            // vertical part is left, the result is zero and nothing moves.
            dir.y = 0;
            dir.Normalize();

            //Do Any objects of player character movment function here
            transform.position += dir * Time.deltaTime;
        }
    }
}
