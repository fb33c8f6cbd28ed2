/*
 * Whenever a collision is entered or stays with a relative speed above Threshold, invokes
 * OnContact for each contact point. When FindPaintablePoint is on, it also searches a sphere of
 * MaxDistance around each contact point for the nearest paintable point and reports it.
 * OnlyUseFirst stops after the first contact, once that contact's search is done.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>This component allows you to define events that occur when this collider touches another.</summary>
public class P3D_OnContact : MonoBehaviour
{
	[System.Serializable] public class ContactPointEvent : UnityEvent<ContactPoint> {}
	[System.Serializable] public class PointEvent : UnityEvent<P3D_Point> {}

	/// <summary>The relative speed required for a paint to occur</summary>
	[Tooltip("The relative speed required for a paint to occur")]
	public float Threshold = 1.0f;

	/// <summary>If there is more than one contact point, ignore the rest?</summary>
	[Tooltip("If there is more than one contact point, ignore the rest?")]
	public bool OnlyUseFirst;

	public ContactPointEvent OnContact;

	/// <summary>Should the nearest paintable point also be found?</summary>
	[Tooltip("Should the nearest paintable point also be found?")]
	public bool FindPaintablePoint;

	/// <summary>The maximum distance we can search for a paintable surface in world space</summary>
	[Tooltip("The maximum distance we can search for a paintable surface in world space")]
	public float MaxDistance = 0.1f;

	/// <summary>The layer mask for the paintable surface</summary>
	[Tooltip("The layer mask for the paintable surface")]
	public LayerMask LayerMask = -1;

	public PointEvent OnContactPaintablePoint;

	// Called when this gameObject's collider enters another
	protected virtual void OnCollisionEnter(Collision collision)
	{
		CheckCollision(collision);
	}

	// Called while this gameObject's collider stays inside another
	protected virtual void OnCollisionStay(Collision collision)
	{
		CheckCollision(collision);
	}

	// Calls OnCollision if relative velocity matches conditions
	private void CheckCollision(Collision collision)
	{
		if (collision.relativeVelocity.magnitude > Threshold)
		{
			// One impact can carry several contacts, and each fires its own events, so a single
			// hit may paint several times.
			foreach (var contact in collision.contacts)
			{
				OnContact.Invoke(contact);
				if (FindPaintablePoint)
				{
					// Centre and size are passed separately. Vector3.one * MaxDistance gives an
					// even shape, for example 0.1 on every axis.
					var point = P3D_Paintable.SceneFindNearest(contact.point, Vector3.one * MaxDistance, P3D_Tree.Shape.Sphere, LayerMask);

					if (point != null)
					{
						OnContactPaintablePoint.Invoke(point);
					}
				}
				// The break comes after the paintable search, so the first contact still gets its
				// search.
				if (OnlyUseFirst == true) break;
			}
		}
	}
}
