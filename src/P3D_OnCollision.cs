/*
 * Whenever a collision is entered or stays, checks whether the relative speed exceeds Threshold
 * and routes the event by the other object's tag: Food, Wall or anything else. Each route invokes
 * its Vector3 event with this object's own position, not the contact point. For Food only, it can
 * also search a sphere of MaxDistance around this object for the nearest paintable point and
 * report that point.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>This component allows you to define events that occur when this collider touches another.</summary>
public class P3D_OnCollision : MonoBehaviour
{
	[System.Serializable] public class Vector3Event : UnityEvent<Vector3> {}
	[System.Serializable] public class PointEvent : UnityEvent<P3D_Point> {}

	/// <summary>The relative speed required for a paint to occur</summary>
	[Tooltip("The relative speed required for a paint to occur")]
	public float Threshold = 1.0f;

	public Vector3Event OnCollisionFood;
	public Vector3Event OnCollisionWall;
	public Vector3Event OnCollisionOther;

	/// <summary>Should the nearest paintable point also be found?</summary>
	[Tooltip("Should the nearest paintable point also be found?")]
	public bool FindPaintablePoint;

	/// <summary>The maximum distance we can search for a paintable surface in world space</summary>
	[Tooltip("The maximum distance we can search for a paintable surface in world space")]
	public float MaxDistance = 0.1f;

	/// <summary>The layer mask for the paintable surface</summary>
	[Tooltip("The layer mask for the paintable surface")]
	public LayerMask LayerMask = -1;

	public PointEvent OnCollisionPaintablePoint;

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
		// The comparison is strictly greater, so a speed equal to Threshold fires nothing. Because
		// OnCollisionStay also calls this, events repeat every physics step while contact stays
		// above the threshold.
		if (collision.relativeVelocity.magnitude > Threshold)
		{
			if (collision.gameObject.tag == "Food")
			{
				OnCollisionFood.Invoke(transform.position);
				if (FindPaintablePoint)
				{
					// Translation times scale places a shape of size MaxDistance at this object's
					// position. For example, MaxDistance 0.1 at (2,0,0) searches a sphere scaled
					// by 0.1 and centred on (2,0,0).
					var matrix  = Matrix4x4.Translate(transform.position);
					var scale   = Matrix4x4.Scale(Vector3.one * MaxDistance);
					var point = P3D_Paintable.SceneFindNearest(matrix * scale, P3D_Tree.Shape.Sphere, LayerMask);
					if (point != null)
					{
						OnCollisionPaintablePoint.Invoke(point);
					}
				}
			}
			else if (collision.gameObject.tag == "Wall")
			{
				OnCollisionWall.Invoke(transform.position);
			}
			else
			{
				OnCollisionOther.Invoke(transform.position);
			}
		}
	}
}
