/*
 * Extends the proximity search so fast movement leaves no gaps. Besides the timed search, it
 * searches at positions StepSize apart along the path from the last searched position to the
 * current one.
 */
using UnityEngine;

/// <summary>The same as P3D_OnProximity but invokes the OnHit event multiple times to substep between Cooldown frames.</summary>
public class P3D_OnProximitySubstep : P3D_OnProximity
{
	/// <summary>The maximum amount of between each substep</summary>
	[Tooltip("The maximum amount of between each substep")]
	public float StepSize = 1.0f;

	private Vector3 oldPosition;

	// This will set the internal position to the current transform position
	public void ResetPosition()
	{
		oldPosition = transform.position;
	}

	// Called before the first Update
	protected virtual void Start()
	{
		ResetPosition();
	}

	// Called every frame
	protected override void Update()
	{
		P3D_Point.DespawnPoints(tempPoints);
		cooldown -= Time.deltaTime;
		var position = transform.position;
		var distance = Vector3.Distance(oldPosition, position);
		// A move of StepSize or more triggers a search at once, whatever the cooldown.
		if (cooldown <= 0.0f || distance >= StepSize)
		{
			cooldown = Interval;
			// Example: distance 3.5 with StepSize 1 gives 3.5, so four searches run, at 1, 2, 3
			// and 3.5 units along. Distance 0 gives one search at the current position.
			var count = Mathf.Max(distance / StepSize - 1.0f, 0.0f) + 1.0f;
			for(int i = 0; i < count; i++)
			{
				oldPosition = Vector3.MoveTowards(oldPosition, position, StepSize);
				Search(oldPosition);
			}
		}
	}
}
