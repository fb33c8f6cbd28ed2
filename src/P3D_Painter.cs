/*
 * Paints with Brush at points passed to PaintAt, usually from another component's hit event, at
 * most once per Interval seconds. The point's Paintable does the painting, filtered by GroupMask.
 * With FadeByDistance, a temporary brush copy has its opacity scaled down by the point's
 * Distance01, so the stored Brush stays unchanged.
 */
using UnityEngine;

/// <summary>This component allows you to paint with a brush at a given point, for example from a hit event.</summary>
public class P3D_Painter : MonoBehaviour
{
	/// <summary>The minimum time between each paint in seconds. This is useful if you don't want to spam paint when calling this from OnCollision or other events (0 = unlimited)</summary>
	[Tooltip("The minimum time between each paint in seconds. This is useful if you don't want to spam paint when calling this from OnCollision or other events (0 = unlimited)")]
	public float Interval;

	/// <summary>Should the brush opacity fade if it's far from the hit origin?</summary>
	[Tooltip("Should the brush opacity fade if it's far from the hit origin?")]
	public bool FadeByDistance;

	/// <summary>The paintable texture groups you want to be able to paint</summary>
	[Tooltip("The paintable texture groups you want to be able to paint")]
	public P3D_GroupMask GroupMask = -1;

	/// <summary>The settings for the brush we will paint with</summary>
	[Tooltip("The settings for the brush we will paint with")]
	public P3D_Brush Brush;

	private float cooldown;

	public virtual void PaintAt(P3D_Point point)
	{
		// Points without a Paintable are ignored, and calls made during the cooldown are dropped,
		// not queued.
		if (point != null && point.Paintable != null && cooldown <= 0.0f)
		{
			cooldown = Interval;

			if (FadeByDistance == true)
			{
				var tempBrush = Brush.GetTempClone();

				// Example: Opacity 0.8 with Distance01 0.25 paints at 0.8 × 0.75 = 0.6.
				tempBrush.Opacity *= 1.0f - point.Distance01;

				point.Paintable.Paint(tempBrush, point, GroupMask);
			}
			else
			{
				point.Paintable.Paint(Brush, point, GroupMask);
			}
		}
	}

	// Called every frame
	protected virtual void Update()
	{
		// Keeps counting below zero between paints. PaintAt resets it to Interval, so with
		// Interval 0 every call paints.
		cooldown -= Time.deltaTime;
	}
}
