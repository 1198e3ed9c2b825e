/*
 * Moves a CharacterController relative to the main camera from the CnControls Horizontal and
 * Vertical axes, turns it to face the move direction, and adds gravity every frame.
 */
using System;
using UnityEngine;

[RequireComponent(typeof (CharacterController))]
public class ThidPersonExampleController : MonoBehaviour
{
    public float MovementSpeed = 10;

    Transform _mainCameraTransform;
    Transform _transform;
    CharacterController _characterController;

    void OnEnable()
    {
        _mainCameraTransform = Camera.main.GetComponent<Transform>();
        _characterController = GetComponent<CharacterController>();
        _transform = GetComponent<Transform>();
    }

    public void Update()
    {
        // Vertical goes into y, so it maps to the camera's up vector; once y is zeroed, only the
        // tilted part of that vector remains as forward motion.
        var inputVector = new Vector3(CnControls.CnInputManager.GetAxis("Horizontal"), CnControls.CnInputManager.GetAxis("Vertical"));
        var movementVector = Vector3.zero;

        if (inputVector.sqrMagnitude > 0.001f)
        {
            movementVector = _mainCameraTransform.TransformDirection(inputVector);
            movementVector.y = 0;
            // Normalized, so horizontal speed is MovementSpeed units per second whatever the stick
            // deflection.
            movementVector.Normalize();

            _transform.forward = movementVector;
            movementVector *= MovementSpeed;
        }

        // Gravity is added as a fixed velocity, not accumulated, so falling speed never grows past
        // its magnitude.
        movementVector += Physics.gravity;

        // Move takes a displacement, hence deltaTime: 10 units per second over 0.02 s is 0.2
        // units.
        _characterController.Move(movementVector*Time.deltaTime);
    }
}
