/*
 * Reads the painted colour at a hit point and shows it on a UI Image, no more than once per
 * Interval seconds. PaintAt does the read and starts the cooldown, and Update counts the cooldown
 * down.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>This component allows you to change the color of a UI component (e.g. an Image) based on the position and color a P3D_Paintable was painted at. To use this, attach it to the object with your P3D_PaintSphere and make it react to on-screen clicks. You must then drag the UI component into the <b>Target</b> setting.</summary>
/// You should then hook up the <b>PaintAt</b> event to your P3D_Writer, or call it manually.
public class P3D_ReadToImage : MonoBehaviour
{
	/// The minimum time between each paint in seconds. This is useful if you don't want to spam paint when calling this from OnCollision or other events (0 = unlimited).
	[Tooltip("The minimum time between each paint in seconds. This is useful if you don't want to spam paint when calling this from OnCollision or other events (0 = unlimited)")]
	public float Interval;
	
	/// The target image whose color will be changed.
	[Tooltip("The target image whose color will be changed")]
	public Image Target;

	/// The paintable texture groups you want to be able to paint.
	[Tooltip("The paintable texture groups you want to be able to paint")]
	public P3D_GroupMask GroupMask = -1;

	/// <summary>
	/// Seconds left before the next read is allowed. It keeps going negative while idle, and any
	/// value of 0 or less counts as ready.
	/// </summary>
	private float cooldown;

	public virtual void PaintAt(P3D_Point point)
	{
		if (point != null && point.Paintable != null)
		{
			if (cooldown <= 0.0f)
			{
				if (Target != null)
				{
					// The cooldown restarts even if Read below finds no colour. With an Interval
					// of 0, every call reads.
					cooldown = Interval;

					var colorTarget = default(Color);
					
					// Read fills colorTarget by reference. When it returns false, the image keeps
					// its old colour.
					if (point.Paintable.Read(point, ref colorTarget, GroupMask) == true)
					{
						Target.color = colorTarget;
					}
				}
			}
		}
	}
	
	protected virtual void Update()
	{
		cooldown -= Time.deltaTime;
	}
}
