/*
 * Moves the transform along its forward and right axes from the Vertical and Horizontal axes, with
 * smoothing. Input builds up a pending offset, and the transform is eased part way toward position
 * plus offset each frame.
 */
using UnityEngine;

/// <summary>This component allows you to control the current Transform with the keyboard WASD/arrow keys.</summary>
[ExecuteInEditMode]
public class P3D_KeyboardMove : MonoBehaviour
{
	/// <summary>The speed the camera moves when pressing a direction</summary>
	[Tooltip("The speed the camera moves when pressing a direction")]
	public float Speed = 1.0f;

	/// <summary>How fast the camera accelerates to its target speed</summary>
	[Tooltip("How fast the camera accelerates to its target speed")]
	public float Acceleration = 5.0f;

	private Vector3 offset;

	// Called when this component is enabled
	protected virtual void OnEnable()
	{
		// Cleared on enable, so movement left over from before the component was disabled is not
		// replayed.
		offset = Vector3.zero;
	}

	// Called every frame
	protected virtual void Update()
	{
		offset += transform.forward * Input.GetAxisRaw("Vertical") * Speed * Time.deltaTime;
		offset += transform.right   * Input.GetAxisRaw("Horizontal") * Speed * Time.deltaTime;

		var oldPosition = transform.position;
		var newPosition = transform.position + offset;
		var position    = P3D_Helper.Dampen3(oldPosition, newPosition, Acceleration, Time.deltaTime, 0.1f);

		transform.position = position;

		// Only the distance actually travelled is removed, so the rest of the offset carries over
		// and motion eases out after the keys are released.
		offset -= position - oldPosition;
	}
}
