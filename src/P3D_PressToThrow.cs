/*
 * On a key press, spawns each prefab at the origin of the camera ray through the mouse cursor,
 * facing along that ray. Any instance with a Rigidbody is launched forward at Speed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>This gives you a simple way to throw prefabs out of the main camera in first person. To use this, simply attach it to your first person camera, then add the GameObjects with rigidbodies you want to throw to the <b>Prefabs</b> setting.</summary>
public class P3D_PressToThrow : MonoBehaviour
{
	/// The camera the throw will come from (default = MainCamera).
	[Tooltip("The camera the throw will come from (default = MainCamera)")]
	public Camera Camera;
	
	/// The prefabs that will be thrown.
	[Tooltip("The prefabs that will be thrown")]
	public List<GameObject> Prefabs;
	
	/// The key that must be held down to mouse look.
	[Tooltip("The key that must be held down to mouse look")]
	public KeyCode Requires = KeyCode.Mouse0;
	
	/// The speed the prefabs will be thrown at.
	[Tooltip("The layer mask used when raycasting into the scene")]
	public float Speed = 10.0f;

	protected virtual void Update()
	{
		Camera = P3D_Helper.GetCamera(Camera);
		
		// Fires only on the frame the key goes down, once per press, and does nothing while
		// Prefabs is null.
		if (Camera != null && Prefabs != null && Input.GetKeyDown(Requires) == true)
		{
			var ray  = Camera.ScreenPointToRay(Input.mousePosition);
			// This rotation points the instance's forward axis down the cursor ray, so
			// instance.transform.forward below equals ray.direction.
			var spot = Quaternion.LookRotation(ray.direction);

			for (var i = Prefabs.Count - 1; i >= 0; i--)
			{
				var prefab = Prefabs[i];

				if (prefab != null)
				{
					// Instantiate this prefab
					var instance = Instantiate(prefab, ray.origin, spot);

					// Try and get a Rigidboddy from it
					var body = instance.GetComponent<Rigidbody>();

					// If we found one, make it launch forward with the specified velocity
					if (body != null)
					{
						// The velocity is set, not added. For example, a Speed of 10 gives 10
						// units per second along the cursor ray, whatever velocity the prefab had
						// before.
						body.velocity = instance.transform.forward * Speed;
					}
				}
			}
		}
	}
}
