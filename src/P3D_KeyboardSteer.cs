/*
 * Drives the attached Rigidbody each physics step. It pushes the body along its local forward axis
 * from Vertical input and spins it about world Y from Horizontal input.
 */
using UnityEngine;

/// <summary>This component allows you to control the current Transform with the keyboard WASD/arrow keys.</summary>
[RequireComponent(typeof(Rigidbody))]
public class P3D_KeyboardSteer : MonoBehaviour
{
	/// <summary>The speed the camera moves when pressing a direction</summary>
	[Tooltip("The speed the camera moves when pressing a direction")]
	public float MoveSpeed = 1.0f;
	public float TurnSpeed   = 30.0f;

	private Rigidbody cachedRigidbody;

	// Called every fixed physics step
	protected virtual void FixedUpdate()
	{
		if (cachedRigidbody == null)
		{
			cachedRigidbody = GetComponent<Rigidbody>();
		}

		// VelocityChange ignores mass, so each step adds MoveSpeed × fixedDeltaTime to the
		// velocity. For example, 1 × 0.02 adds 0.02 per step.
		cachedRigidbody.AddRelativeForce(0.0f, 0.0f, Input.GetAxisRaw("Vertical") * MoveSpeed * Time.fixedDeltaTime, ForceMode.VelocityChange);
		cachedRigidbody.AddTorque(0.0f, Input.GetAxisRaw("Horizontal") * TurnSpeed * Time.fixedDeltaTime, 0.0f, ForceMode.VelocityChange);
	}
}
