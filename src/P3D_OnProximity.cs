/*
 * Every Interval seconds, searches around a position for paintable surface points, with Size and
 * Shape bounding the region, and passes them to OnHit. Nearest and PerpendicularNearest report at
 * most one point. PerpendicularAll copies every hit into pooled points in tempPoints, invokes
 * OnHit for each in reverse order, then returns them to the pool. Search takes the position as an
 * argument, so a subclass can run it at positions in between.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

/// <summary>This component allows you to find points on the paintable surfaces that lie within a distance of Size (position + Size) that are perpendicular to the Z axis.</summary>
public class P3D_OnProximity : MonoBehaviour
{
	/// <summary>This allows you to specify how the hit point is chosen if the paintable objects found outside the prism.</summary>
	public enum SearchType
	{
		Nearest,
		PerpendicularAll,
		PerpendicularNearest
	}

	[System.Serializable] public class PointEvent : UnityEvent<P3D_Point> {}

	/// <summary>The maximum distance from the current GameObject that can be painted</summary>
	[Tooltip("The maximum distance from the current GameObject that can be painted")]
	public Vector3 Size = Vector3.one;

	/// <summary>The shape of the painting object</summary>
	[Tooltip("The shape of the painting object")]
	public P3D_Tree.Shape Shape = P3D_Tree.Shape.Sphere;

	/// <summary>The proximity point search strategy</summary>
	[Tooltip("The proximity point search strategy")]
	public SearchType SearchUsing;

	/// <summary>The GameObject layers you want to be able to paint</summary>
	[Tooltip("The GameObject layers you want to be able to paint")]
	public LayerMask LayerMask = -1;

	/// <summary>The amount of seconds between each paint event</summary>
	[Tooltip("The amount of seconds between each paint event")]
	public float Interval = 1.0f;

	public PointEvent OnHit;

	/// <summary>
	/// Counts down by frame time. Reaching zero or below triggers a search and resets it to
	/// Interval, and because it starts at zero the first frame searches.
	/// </summary>
	protected float cooldown;

	[System.NonSerialized]
	protected List<P3D_Point> tempPoints;

	// Called every frame
	protected virtual void Update()
	{
		// Returns any points still held from the previous frame before a new search.
		P3D_Point.DespawnPoints(tempPoints);
		cooldown -= Time.deltaTime;

		if (cooldown <= 0.0f)
		{
			// With Interval at zero or less, a search runs every frame.
			cooldown = Interval;
			Search(transform.position);
		}
	}

	// Called after the behaviour gets destroyed
	protected virtual void OnDestroy()
	{
		// Returns pooled points on destruction, so none stay held by a dead component.
		P3D_Point.DespawnPoints(tempPoints);
	}

	// Scans the scene and invokes OnHit for every hit, using the specified SearchType
	protected void Search(Vector3 position)
	{
		switch (SearchUsing)
		{
			case SearchType.Nearest:
				var nearestHit = P3D_Paintable.SceneFindNearest(position, Size, Shape, LayerMask);
				if (nearestHit != null)
				{
					OnHit.Invoke(nearestHit);
				}
				break;
			case SearchType.PerpendicularAll:
				var allHits = P3D_Paintable.SceneFindPerpedicularAll(position, Size, Shape, LayerMask, true);
				if (allHits != null && allHits.Count > 0)
				{
					// tempPoints starts null and is read right after this call, so SpawnPoints
					// supplies the list through ref and fills it from the hits.
					P3D_Point.SpawnPoints(ref tempPoints, allHits);

					// Runs from last to first, so listeners see the hits in reverse of the order
					// the search returned them.
					for (var i = tempPoints.Count - 1; i >= 0; i--)
					{
						var tempPoint = tempPoints[i];

						if (tempPoint != null)
						{
							OnHit.Invoke(tempPoint);
						}
					}

					P3D_Point.DespawnPoints(tempPoints);
				}
				break;
			case SearchType.PerpendicularNearest:
				var perpendicularHit = P3D_Paintable.SceneFindPerpendicularNearest(position, Size, Shape, LayerMask, true);
				if (perpendicularHit != null)
				{
					OnHit.Invoke(perpendicularHit);
				}
				break;
		}
	}
}
