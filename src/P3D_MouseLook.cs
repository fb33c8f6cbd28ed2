/*
 * Rotates the transform from mouse movement while the left button is held, easing the current
 * pitch and yaw toward their targets. Mouse Y lowers the target pitch and Mouse X raises the
 * target yaw, each scaled by Sensitivity. The eased angles are then applied as a local Euler
 * rotation with no roll.
 */
using UnityEngine;

/// <summary>This component allows you to control the current Transform with the mouse, similar to a first person controller.</summary>
[ExecuteInEditMode]
public class P3D_MouseLook : MonoBehaviour
{
	/// <summary>How sensitive the mouse inputs are</summary>
	[Tooltip("How sensitive the mouse inputs are")]
	public float Sensitivity = 2.0f;

	/// <summary>The target camera pitch (up down)</summary>
	[Tooltip("The target camera pitch (up down)")]
	public float TargetPitch;

	/// <summary>The target camera yaw (left right)</summary>
	[Tooltip("The target camera yaw (left right)")]
	public float TargetYaw;

	/// <summary>How quickly the camera accelerates toward the target rotation</summary>
	[Tooltip("How quickly the camera accelerates toward the target rotation")]
	public float Acceleration = 10.0f;

	private float currentPitch;
	private float currentYaw;

	// Called when this component is instantiated
	protected virtual void Awake()
	{
		// Starting the current angles at the targets avoids an initial swing from zero.
		currentPitch = TargetPitch;
		currentYaw   = TargetYaw;
	}

	// Called every frame
	protected virtual void Update()
	{
		// Clamping just short of ±90 degrees keeps the view from flipping over the vertical.
		TargetPitch = Mathf.Clamp(TargetPitch, -89.9f, 89.9f);

		if (Input.GetMouseButton(0) == true)
		{
			TargetPitch -= Input.GetAxisRaw("Mouse Y") * Sensitivity;
			// Yaw is never clamped or wrapped, so easing toward the target yaw never takes the
			// long way round.
			TargetYaw   += Input.GetAxisRaw("Mouse X") * Sensitivity;
		}

		currentPitch = P3D_Helper.Dampen(currentPitch, TargetPitch, Acceleration, Time.deltaTime, 0.0f);
		currentYaw   = P3D_Helper.Dampen(currentYaw, TargetYaw, Acceleration, Time.deltaTime, 0.0f);

		transform.localRotation = Quaternion.Euler(currentPitch, currentYaw, 0.0f);
	}
}
