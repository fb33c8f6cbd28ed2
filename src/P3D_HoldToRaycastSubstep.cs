/*
 * While Requires is held, casts several rays spaced along the mouse's path since the previous
 * frame, so fast strokes leave no gaps.
 */
using UnityEngine;

/// <summary>This component allows you to cast a ray between the previous touch position and new touch position</summary>
public class P3D_HoldToRaycastSubstep : P3D_HoldToRaycast
{
	/// <summary>The maximum amount of pixels between each substep</summary>
	[Tooltip("The maximum amount of pixels between each substep")]
	public float StepSize = 1.0f;

	private Vector2 oldMousePosition;

	// Called every frame
	protected override void Update()
	{
		Camera = P3D_Helper.GetCamera(Camera);

		if (Camera != null)
		{
			if (Input.GetKeyDown(Requires))
			{
				// Restarts the path at the press point, so the first frame does not join the
				// previous stroke's end.
				oldMousePosition = Input.mousePosition;
			}

			if (Input.GetKey(Requires))
			{
				var newMousePosition = (Vector2)Input.mousePosition;
				// Example: moving 10 pixels with StepSize 1 gives 11 steps. i runs from 0 to 10,
				// so the rays reach up to 10/11 of the way, and the end point is covered as the
				// start of the next frame.
				var steps            = Vector2.Distance(oldMousePosition, newMousePosition) / StepSize + 1.0f;

				for (var i = 0; i < steps; i++)
				{
					var mousePosition = Vector2.Lerp(oldMousePosition, newMousePosition, i / steps);
					var ray           = Camera.ScreenPointToRay(mousePosition);

					Search(ray);
				}

				oldMousePosition = newMousePosition;
			}
		}
	}
}
