/*
 * Every Interval seconds, searches the segment between the Start and End transforms for points on
 * paintable surfaces and passes them to OnHit. Nearest and NearestRaycast report at most one
 * point. All copies every hit into pooled points held in tempPoints, invokes OnHit for each in
 * reverse order, and then returns them to the pool. Nothing is searched while either transform is
 * unassigned.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

/// <summary>This component allows you to find points on the paintable surfaces that lie in a line between two transform's positions, such as the front and back of a car.</summary>
public class P3D_OnBetween : MonoBehaviour
{
	/// <summary>This allows you to specify how the hit point is chosen if the raycast hits more than one paintable surface</summary>
	public enum SearchType
	{
		NearestRaycast,
		All,
		Nearest
	}

	[System.Serializable] public class PointEvent : UnityEvent<P3D_Point> {}

	/// <summary>This transform marks the start point of the painting ray</summary>
	[Tooltip("This transform marks the start point of the painting ray")]
	public Transform Start;

	/// <summary>This transform marks the end point of the painting ray</summary>
	[Tooltip("This transform marks the end point of the painting ray")]
	public Transform End;

	/// <summary>Which surfaces it should hit</summary>
	[Tooltip("Which surfaces it should hit")]
	public SearchType SearchUsing;

	public PointEvent OnHit;

	/// <summary>
	/// Counts down by frame time. Reaching zero or below triggers a search and resets it to
	/// Interval, and because it starts at zero the first frame searches.
	/// </summary>
	protected float cooldown;

	[System.NonSerialized]
	protected List<P3D_Point> tempPoints;

	/// <summary>The GameObject layers you want to be able to paint</summary>
	[Tooltip("The GameObject layers you want to be able to paint")]
	public LayerMask LayerMask = -1;

	/// <summary>The amount of seconds between each paint event</summary>
	[Tooltip("The amount of seconds between each paint event")]
	public float Interval = 1.0f;

	// Called every frame
	protected virtual void Update()
	{
		// Returns any pooled points still held from the previous frame before a new search can
		// refill the list.
		P3D_Point.DespawnPoints(tempPoints);
		cooldown -= Time.deltaTime;

		if (Start != null && End != null && cooldown <= 0.0f)
		{
			// With Interval at zero or less, the cooldown stays at or below zero, so a search runs
			// every frame.
			cooldown = Interval;
			Search(Start.position, End.position);
		}
	}

	// This will raycast to the scene
	protected void Search(Vector3 startPosition, Vector3 endPosition)
	{
		switch (SearchUsing)
		{
			case SearchType.Nearest:
				var nearestHit = P3D_Paintable.SceneFindBetweenNearest(startPosition, endPosition, LayerMask, true);
				if (nearestHit != null)
				{
					OnHit.Invoke(nearestHit);
				}
				break;
			case SearchType.All:
				var allHits = P3D_Paintable.SceneFindBetweenAll(startPosition, endPosition, LayerMask, true);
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
			case SearchType.NearestRaycast:
				var nearestRaycastHit = P3D_Paintable.SceneFindBetweenNearestRaycast(startPosition, endPosition, LayerMask, true);
				if (nearestRaycastHit != null)
				{
					OnHit.Invoke(nearestRaycastHit);
				}
				break;
		}
	}
}
