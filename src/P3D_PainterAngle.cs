/*
 * Each frame, this component works out a brush angle from how this object moved and writes it into
 * Target's brush. The movement is measured in a frame rotated by WorldRotation. While the object
 * stands still, the last angle is kept.
 */
using UnityEngine;

/// <summary>This component lets you dynamically set the <b>P3D_Painter.Brush.Angle</b> setting based on the RigidBody's motion.
/// To use this, add it to your RigidBody, then set the <b>Target</b> to the <b>P3D_Painter</b> component you want to change.</summary>
public class P3D_PainterAngle : MonoBehaviour
{
	/// The Painter component you want to change. This probably won't exist on the RigidBody, so you should set it manually.
	[Tooltip("The Painter component you want to change")]
	public P3D_Painter Target;
	/// <summary>
	/// Euler angles of the frame that movement is measured in. Its inverse is applied to both
	/// positions before they are subtracted.
	/// </summary>
	public Vector3 WorldRotation;

	private bool   positionSet;
	private float  angle;
	private Vector3 oldPosition;
	
	protected virtual void Update()
	{
		var newPosition = transform.position;
		
		// Runs on the first frame only. It seeds oldPosition so the first change is zero, not a
		// distance measured from the origin.
		if (positionSet == false)
		{
			positionSet = true;
			
			oldPosition = newPosition;
		}
		
		if (newPosition != oldPosition)
		{
			var inverse  = Quaternion.Inverse(Quaternion.Euler(WorldRotation));
			var oldLocal = inverse * oldPosition;
			var newLocal = inverse * newPosition;
			var local    = newLocal - oldLocal;
			
			// A move with no local x or z (straight up or down) keeps the previous angle. Atan2
			// gives radians from +z toward +x; for example, a move of (1, 0, 1) gives about 0.785.
			if (local.x != 0.0f || local.z != 0.0f)
			{
				angle = Mathf.Atan2(local.x, local.z);
			}
			
			oldPosition = newPosition;
		}

		if (Target != null)
		{
			var brush = Target.Brush;
			
			if (brush != null)
			{
				brush.Angle = angle;
			}
		}
	}
}
