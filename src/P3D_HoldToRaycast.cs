/*
 * While Requires is held, casts a ray every frame from the camera through the mouse position,
 * searches the scene for a paintable point with the chosen strategy, and invokes OnHit with that
 * point. The camera is resolved through P3D_Helper.GetCamera each frame, and nothing happens when
 * no camera is found. Search is protected, so subclasses can feed it their own rays.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>This component allows you to cast a ray to the world on mouse click</summary>
public class P3D_HoldToRaycast : MonoBehaviour
{
	/// <summary>This allows you to choose which search method to use with the raycast.</summary>
	public enum SearchType
	{
		RaycastNearest,
		BetweenNearest,
		BetweenNearestRaycast
	}

	[System.Serializable] public class PointEvent : UnityEvent<P3D_Point> {}

	/// <summary>The camera the paint will come from (default = MainCamera)</summary>
	[Tooltip("The camera the paint will come from (default = MainCamera)")]
	public Camera Camera;

	/// <summary>
	/// Invoked at most once per Search call, and only with a non-null point.
	/// </summary>
	public PointEvent OnHit;

	/// <summary>The key that must be held down to raycast</summary>
	[Tooltip("The key that must be held down to raycast")]
	public KeyCode Requires = KeyCode.Mouse0;

	/// <summary>The layer mask used when raycasting into the scene</summary>
	[Tooltip("The layer mask used when raycasting into the scene")]
	public LayerMask LayerMask = -5;

	/// <summary>The maximum raycast distance</summary>
	[Tooltip("The maximum raycast distance")]
	public float MaxDistance = 100.0f;

	/// <summary>The raycast search strategy</summary>
	[Tooltip("The raycast search strategy")]
	public SearchType SearchUsing = SearchType.BetweenNearestRaycast;

	// Called every frame
	protected virtual void Update()
	{
		// The resolved camera is stored back in the field, so later frames reuse it.
		Camera = P3D_Helper.GetCamera(Camera);

		if (Camera != null)
		{
			// With Requires set to None, the ray is cast every frame without any input.
			if (Input.GetKey(Requires) || Requires == KeyCode.None)
			{
				var ray = Camera.ScreenPointToRay(Input.mousePosition);

				Search(ray);
			}
		}
	}

	// This allows you to raycast to the scene on user input
	protected void Search(Ray ray)
	{
		// The between searches use the segment from the ray origin to MaxDistance along the ray.
		// For example, MaxDistance 100 ends the segment 100 units in front of the camera. No event
		// fires when a search returns null.
		switch (SearchUsing)
		{
			case SearchType.RaycastNearest:
				var raycastNearestHit = P3D_Paintable.SceneFindRaycastNearest(ray.origin, ray.direction, MaxDistance, LayerMask, true);
				if (raycastNearestHit != null)
				{
					OnHit.Invoke(raycastNearestHit);
				}
				break;
			case SearchType.BetweenNearest:
				var betweenNearestHit = P3D_Paintable.SceneFindBetweenNearest(ray.origin, ray.GetPoint(MaxDistance), LayerMask, true);
				if (betweenNearestHit != null)
				{
					OnHit.Invoke(betweenNearestHit);
				}
				break;
			case SearchType.BetweenNearestRaycast:
				var betweenNearestRaycastHit = P3D_Paintable.SceneFindBetweenNearestRaycast(ray.origin, ray.GetPoint(MaxDistance), LayerMask, true);
				if (betweenNearestRaycastHit != null)
				{
					OnHit.Invoke(betweenNearestRaycastHit);
				}
				break;
		}
	}
}
