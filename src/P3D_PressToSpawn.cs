/*
 * On a key press, casts a ray from the camera through the mouse cursor and finds the nearest
 * paintable hit using the chosen search strategy. It then spawns every prefab at that hit, offset
 * from the surface and turned like this object. GetPoint chooses the scene query, and Update turns
 * its result into a position.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>This gives you a simple way to spawn prefabs in first person. To use this, simply attach it to your first person camera, then add the GameObjects you want to spawn to the <b>Prefabs</b> setting.</summary>
public class P3D_PressToSpawn : MonoBehaviour
{
	/// <summary>
	/// Chooses which P3D_Paintable scene query GetPoint runs.
	/// </summary>
	public enum SearchType
	{
		RaycastNearest,
		BetweenNearest,
		BetweenNearestRaycast
	}

	/// The camera the raycast will come from (default = MainCamera).
	[Tooltip("The camera the raycast will come from (default = MainCamera)")]
	public Camera Camera;
	
	/// The prefabs that will be spawned.
	[Tooltip("The prefabs that will be spawned")]
	public List<GameObject> Prefabs;
	
	/// The key that must be held down to spawn.
	[Tooltip("The key that must be held down to spawn")]
	public KeyCode Requires = KeyCode.Mouse0;
	
	/// The layer mask used when raycasting into the scene.
	[Tooltip("The layer mask used when raycasting into the scene")]
	public LayerMask LayerMask = -5;
	
	/// The maximum raycast distance.
	[Tooltip("The maximum raycast distance")]
	public float MaxDistance = 100.0f;
	
	/// The offset from the hit point the prefabs will be spawned at.
	[Tooltip("The offset from the hit point the prefabs will be spawned at")]
	public float Offset = 0.1f;
	
	/// The raycast search strategy.
	[Tooltip("The raycast search strategy")]
	public SearchType SearchUsing = SearchType.BetweenNearestRaycast;

	protected virtual void Update()
	{
		Camera = P3D_Helper.GetCamera(Camera);
		
		// GetKeyDown is true only on the frame the key is pressed, so holding the key down spawns
		// once.
		if (Camera != null && Input.GetKeyDown(Requires) == true)
		{
			var point = GetPoint();
			
			if (point != null)
			{
				// Offset is passed to the point's GetPoint. The rotation comes from this object,
				// not from the surface.
				var position = point.GetPoint(Offset);
				var rotation = transform.rotation;
				
				// Instances are created without a parent.
				for (var i = Prefabs.Count - 1; i >= 0; i--)
				{
					var prefab = Prefabs[i];

					if (prefab != null)
					{
						Instantiate(prefab, position, rotation);
					}
				}
			}
		}
	}
	
	private P3D_Point GetPoint()
	{
		var ray = Camera.ScreenPointToRay(Input.mousePosition);
		
		switch (SearchUsing)
		{
			// RaycastNearest takes an origin, a direction and a distance. The two Between variants
			// take the segment from the ray origin to the point MaxDistance along the ray.
			case SearchType.RaycastNearest:    return P3D_Paintable.SceneFindRaycastNearest(ray.origin, ray.direction, MaxDistance, LayerMask, true);
			case SearchType.BetweenNearest:    return P3D_Paintable.SceneFindBetweenNearest(ray.origin, ray.GetPoint(MaxDistance), LayerMask, true);
			case SearchType.BetweenNearestRaycast:    return P3D_Paintable.SceneFindBetweenNearestRaycast(ray.origin, ray.GetPoint(MaxDistance), LayerMask, true);
		}
		
		// Reached only for a value outside the enum, which Update treats as no hit.
		return null;
	}
}
