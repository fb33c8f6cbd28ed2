/*
 * On Start, fires Count random directions from this object's position once, turns each into a
 * paintable surface point through the chosen P3D_Paintable search, and reports each point found
 * through OnHit. When MaxDelay is zero or less, points are reported at once. Otherwise each point
 * goes through a coroutine that waits in proportion to the point's Distance01 before invoking
 * OnHit. The search runs only in Start, so each instance explodes a single time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using UnityEngine.Serialization;

/// <summary>This component paints on all paintable surfaces within a radius, allowing you to fire lots of rays in all directions with a single component.</summary>
public class P3D_Explosion : MonoBehaviour
{
	/// <summary>This allows you to choose how the explosion's hit point is calculated.</summary>
	public enum SearchType
	{
		RaycastNearest,
		BetweenNearest,
		BetweenNearestRaycast
	}

	[System.Serializable] public class PointEvent : UnityEvent<P3D_Point> {}

	/// <summary>The explosion hit point search strategy</summary>
	[Tooltip("The explosion hit point search strategy")]
	public SearchType SearchUsing;

	/// <summary>The GameObject layers you want to be able to paint</summary>
	[Tooltip("The layers the raycasts will check")]
	[FormerlySerializedAs("RaycastMask")] public LayerMask LayerMask = -1;

	/// <summary>The raycast radius</summary>
	[Tooltip("The raycast radius")]
	public float Radius = 5.0f;

	/// <summary>The amount of raycasts to send out</summary>
	[Tooltip("The amount of raycasts to send out")]
	public int Count = 20;

	/// <summary>The maximum delay between explosion and impact based on hit distance in seconds (0 = instant)</summary>
	[Tooltip("The maximum delay between explosion and impact based on hit distance in seconds (0 = instant)")]
	public float MaxDelay = 0.25f;

	public PointEvent OnHit;

	// Called after the script instance is being loaded
	protected virtual void Start()
	{
		for (var i = 0; i < Count; i++)
		{
			// A uniformly random unit direction, so the hit spread differs on every run.
			var direction = Random.onUnitSphere;
			var point     = GetExplosionPoint(direction);

			if (point != null)
			{
				if (MaxDelay > 0.0f)
				{
					StartCoroutine(DelayedOnHit(point));
				}
				else
				{
					OnHit.Invoke(point);
				}
			}
		}
	}

	private P3D_Point GetExplosionPoint(Vector3 direction)
	{
		switch (SearchUsing)
		{
			case SearchType.RaycastNearest:  return P3D_Paintable.SceneFindRaycastNearest(transform.position, direction, Radius, LayerMask, true);
			// The between searches run along the segment from the centre to Radius units out in
			// this direction.
			case SearchType.BetweenNearest:  return P3D_Paintable.SceneFindBetweenNearest(transform.position, transform.position + (direction * Radius), LayerMask, true);
			case SearchType.BetweenNearestRaycast: return P3D_Paintable.SceneFindBetweenNearestRaycast(transform.position, transform.position + (direction * Radius), LayerMask, true);
		}

		return null;
	}

	private IEnumerator DelayedOnHit(P3D_Point point)
	{
		// Spawn gives the coroutine its own pooled point to hold across the wait. Despawn after
		// OnHit hands it back, so listeners should copy anything they need before returning.
		point = P3D_Point.Spawn(point);

		// Example: Distance01 of 0.5 with MaxDelay 0.25 waits 0.125 seconds, so nearer hits land
		// first.
		yield return new WaitForSeconds(point.Distance01 * MaxDelay);

		OnHit.Invoke(point);

		P3D_Point.Despawn(point);
	}
}
