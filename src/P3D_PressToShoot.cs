/*
 * On the frame the Requires key goes down, creates every non-null prefab at this object's position
 * and rotation, under Parent. The camera is found again every frame, and here it only decides
 * whether spawning may happen.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>This gives you a simple way to shoot prefabs out of the main camera in first person. To use this, simply attach it to your first person camera, then add the GameObjects you want to spawn to the <b>Prefabs</b> setting.</summary>
public class P3D_PressToShoot : MonoBehaviour
{
	/// The camera the raycast will come from (default = MainCamera).
	[Tooltip("The camera the raycast will come from (default = MainCamera)")]
	public Camera Camera;
	
	/// The prefabs that will be spawned.
	[Tooltip("The prefabs that will be spawned")]
	public List<GameObject> Prefabs;
	
	/// The transform the prefabs will be attached to.
	[Tooltip("The transform the prefabs will be attached to")]
	public Transform Parent;
	
	/// The key that must be pressed.
	[Tooltip("The key that must be pressed")]
	public KeyCode Requires = KeyCode.Mouse0;

	protected virtual void Update()
	{
		// The camera that is found is stored back into the field, so later frames pass it in
		// again.
		Camera = P3D_Helper.GetCamera(Camera);
		
		if (Camera != null && Prefabs != null)
		{
			if (Input.GetKeyDown(Requires) == true)
			{
				for (var i = Prefabs.Count - 1; i >= 0; i--)
				{
					var prefab = Prefabs[i];

					if (prefab != null)
					{
						// When Parent is null, the instance is created at the scene root.
						Instantiate(prefab, transform.position, transform.rotation, Parent);
					}
				}
			}
		}
	}
}
