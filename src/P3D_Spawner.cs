/*
 * Spawns a list of prefabs at a world position, limited by a shared cooldown. The SpawnAt
 * overloads turn this object's position, a collision contact, a particle collision or a paint
 * point into a position and pass it to SpawnAt(Vector3). SpawnAtNoPaint does the same for a second
 * list, and Update counts the cooldown down.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>This component allows you to spawn a a series of prefabs based on the settings. Call the <b>Spawn</b> method using an event.</summary>
public class P3D_Spawner : MonoBehaviour
{
	/// The minimum time between each spawn in seconds. This is useful if you don't want to spam explosions or sounds when calling this from OnCollision or other events (0 = unlimited).
	[Tooltip("The minimum time between each spawn in seconds. This is useful if you don't want to spam explosions or sounds when calling this from OnCollision or other events (0 = unlimited)")]
	public float Interval;
	
	/// If spawning from P3D_Point, this will offset it by a specific amount in world space.
	[Tooltip("If spawning from P3D_Point, this will offset it by a specific amount in world space")]
	public float Offset;

	/// The prefabs that will be spawned.
	[Tooltip("The prefabs that will be spawned")]
	public List<GameObject> Prefabs;
	
	/// Should the prefab be spawned as a child of a transform?
	[Tooltip("Should the prefab be spawned as a child of a transform?")]
	public Transform Parent;

	public List<GameObject> PrefabsNoPaint;

	/// <summary>
	/// Shared by SpawnAt and SpawnAtNoPaint, so a spawn from either list blocks both until the
	/// cooldown runs out.
	/// </summary>
	private float cooldown;

	public void Spawn()
	{
		SpawnAt(transform.position);
	}
	
	public void SpawnAt(ContactPoint contactPoint)
	{
		// Moves the spawn point off the surface along the contact normal. For example, an Offset
		// of 0.1 places it 0.1 units out.
		SpawnAt(contactPoint.point + contactPoint.normal * Offset);
	}

	public void SpawnAt(ParticleCollisionEvent particleCollisionEvent)
	{
		SpawnAt(particleCollisionEvent.intersection + particleCollisionEvent.normal * Offset);
	}
	
	public void SpawnAt(P3D_Point point)
	{
		// A null point spawns nothing and leaves the cooldown as it is.
		if (point != null)
		{
			SpawnAt(point.GetPoint(Offset));
		}
	}

	public void SpawnAt(Vector3 position)
	{
		if (Prefabs != null && cooldown <= 0.0f)
		{
			// For example, with an Interval of 0.5, calls in the next half second are ignored;
			// with 0, every call spawns.
			cooldown = Interval;
		
			for (var i = Prefabs.Count - 1; i >= 0; i--)
			{
				var prefab = Prefabs[i];
				
				if (prefab != null)
				{
					Instantiate(prefab, position, transform.rotation, Parent);
				}
			}
		}
	}

	public void SpawnAtNoPaint(Vector3 position)
	{
		if (PrefabsNoPaint != null && cooldown <= 0.0f)
		{
			cooldown = Interval;
		
			for (var i = PrefabsNoPaint.Count - 1; i >= 0; i--)
			{
				var prefab = PrefabsNoPaint[i];
				
				if (prefab != null)
				{
					Instantiate(prefab, position, transform.rotation, Parent);
				}
			}
		}
	}

	protected virtual void Update()
	{
		cooldown -= Time.deltaTime;
	}
}
