/*
 * Receives Unity's OnParticleCollision callbacks for this GameObject's ParticleSystem, reads the
 * collision events against the hit object and invokes OnCollision for each. When
 * FindPaintablePoint is on, each event's intersection also centres a MaxDistance sphere search for
 * the nearest paintable point, which is reported through OnCollisionPaintablePoint. One static
 * list serves as the event buffer for all instances.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>This component allows you to define events that occur when particles hit a collider attached to this GameObject.</summary>
[RequireComponent(typeof(ParticleSystem))]
public class P3D_OnParticleCollision : MonoBehaviour
{
	[System.Serializable] public class ParticleCollisionEventEvent : UnityEvent<ParticleCollisionEvent> {}
	[System.Serializable] public class PointEvent : UnityEvent<P3D_Point> {}

	[System.NonSerialized]
	private ParticleSystem cachedParticleSystem;

	/// <summary>Should the nearest paintable point also be found?</summary>
	[Tooltip("Should the nearest paintable point also be found?")]
	public bool FindPaintablePoint;

	/// <summary>The maximum distance we can search for a paintable surface in world space</summary>
	[Tooltip("The maximum distance we can search for a paintable surface in world space")]
	public float MaxDistance = 0.1f;

	/// <summary>The layer mask for the paintable surface</summary>
	[Tooltip("The layer mask for the paintable surface")]
	public LayerMask LayerMask = -1;

	public ParticleCollisionEventEvent OnCollision;
	public PointEvent OnCollisionPaintablePoint;

	/// <summary>
	/// Shared and only ever grown, so no new buffer is built per callback.
	/// </summary>
	private static List<ParticleCollisionEvent> particleCollisionEvents = new List<ParticleCollisionEvent>();

	// Called when this component gets enabled
	protected virtual void OnEnable()
	{
		if (cachedParticleSystem == null)
		{
			// The callback uses this field directly and relies on RequireComponent to keep a
			// ParticleSystem on the object.
			cachedParticleSystem = GetComponent<ParticleSystem>();
		}
	}

	// This method is called by the ParticleSystem when it hits a collider object
	protected virtual void OnParticleCollision(GameObject paintTarget)
	{
		var safeCount = cachedParticleSystem.GetSafeCollisionEventSize();

		// Grows the buffer to at least the size GetSafeCollisionEventSize reports. For example, 3
		// stored entries and a safe size of 5 adds two.
		for (var i = particleCollisionEvents.Count; i < safeCount; i++)
		{
			particleCollisionEvents.Add(new ParticleCollisionEvent());
		}

		// Only the first count entries belong to this call, and later entries can hold older data,
		// so the loop stops at count.
		var count = cachedParticleSystem.GetCollisionEvents(paintTarget, particleCollisionEvents);

		for (var i = 0; i < count; i++)
		{
			var collisionEvent = particleCollisionEvents[i];

			OnCollision.Invoke(collisionEvent);

			if (FindPaintablePoint)
			{
				var point = P3D_Paintable.SceneFindNearest(collisionEvent.intersection, Vector3.one * MaxDistance, P3D_Tree.Shape.Sphere, LayerMask);

				if (point != null)
				{
					OnCollisionPaintablePoint.Invoke(point);
				}
			}
		}
	}
}
