/*
 * Each frame, moves this object smoothly toward a pose in front of the camera. The pose is Offset
 * in camera space, turned by Tilt, then turned toward the mouse in proportion to its distance from
 * the centre of the screen.
 */
using UnityEngine;

/// <summary>This gives you a simple way to render a 3D weapon in first person. To use this, simply attach it to your first person camera, then create a GameObject in the camera exclusive GUI layer, then attach the whole GameObject to the <b>Target</b> setting.</summary>
public class P3D_Weapon : MonoBehaviour
{
	/// The camera the weapon will be placed in front of (default = MainCamera).
	[Tooltip("The camera the weapon will be placed in front of (default = MainCamera)")]
	public Camera Camera;
	
	/// The camera position offset.
	[Tooltip("The camera position offset")]
	public Vector3 Offset;
	
	/// The camera rotation offset.
	[Tooltip("The camera rotation offset")]
	public Vector3 Tilt;
	
	/// The amount the weaon rotates based on the mouse position.
	[Tooltip("The amount the weaon rotates based on the mouse position")]
	public float AimSensitivity;
	
	/// The speed of the movement.
	[Tooltip("The speed of the movement")]
	public float Dampening = 10.0f;

	protected virtual void Update()
	{
		Camera = P3D_Helper.GetCamera(Camera);
		
		if (Camera != null)
		{
			var position = Camera.transform.TransformPoint(Offset);
			var rotation = Camera.transform.rotation * Quaternion.Euler(Tilt);
		
			// Both axes are divided by the screen width, so the turn for each pixel is the same
			// horizontally and vertically. For example, with a width of 1920, an AimSensitivity of
			// 20 and the cursor at the right edge, the yaw is (1920 - 960) × 20 / 1920 = 10
			// degrees.
			var aimSensitivity = AimSensitivity / Screen.width;
			
			var angleX = (Input.mousePosition.y - Screen.height * 0.5f) * aimSensitivity;
			var angleY = (Input.mousePosition.x - Screen.width  * 0.5f) * aimSensitivity;
			
			var lerpFactor = P3D_Helper.DampenFactor(Dampening, Time.deltaTime);

			// Pitch is negated so that moving the mouse up tilts the weapon up.
			rotation *= Quaternion.Euler(-angleX, angleY, 0.0f);

			// Position and rotation use the same lerp factor, made from Dampening and the frame
			// time, so both settle at the same rate.
			transform.position = Vector3.Lerp (transform.position, position, lerpFactor);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, lerpFactor);
		}
	}
}
