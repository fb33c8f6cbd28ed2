// Stands in for the painting library's core, which is not in this project: the base of components
// that keep changing the paint on a texture after it was painted, over the rects painted on it.
using UnityEngine;
using PaintIn3D;
using System.Collections.Generic;

public abstract class P3D_ActiveCanvas : MonoBehaviour
{
	/// <summary>The slot of the texture this canvas works on.</summary>
	public P3dSlot MaterialTexture = new P3dSlot(0, "_MainTex");

	[System.NonSerialized]
	protected Texture2D texture;

	/// <summary>The painted rects still being worked on.</summary>
	[System.NonSerialized]
	protected List<P3D_Rect> Rects;

	// Runs after the paintable made its own copy of the texture in Awake
	protected virtual void Start()
	{
		UpdateTexture();
	}

	public virtual void UpdateTexture()
	{
		texture = MaterialTexture.FindTexture(gameObject) as Texture2D;
	}

	// Called by P3D_Paintable after it painted a texture of this object
	internal void HandlePostPaint(Texture2D canvas, P3D_Rect rect, P3D_Point point)
	{
		PostPaint(canvas, rect, point);
	}

	protected virtual void PostPaint(Texture2D canvas, P3D_Rect rect, P3D_Point point)
	{
		if (canvas == texture)
		{
			AddRect(rect);
		}
	}

	/// <summary>Keeps the rect, merged with the stored rects it overlaps into their union, so each pixel is worked on once a pass.</summary>
	protected void AddRect(P3D_Rect rect)
	{
		if (Rects == null)
		{
			Rects = new List<P3D_Rect>();
		}

		for (var i = Rects.Count - 1; i >= 0; i--)
		{
			var other = Rects[i];

			if (other.XMin < rect.XMax && rect.XMin < other.XMax && other.YMin < rect.YMax && rect.YMin < other.YMax)
			{
				rect = new P3D_Rect(System.Math.Min(rect.XMin, other.XMin), System.Math.Max(rect.XMax, other.XMax), System.Math.Min(rect.YMin, other.YMin), System.Math.Max(rect.YMax, other.YMax));

				Rects.RemoveAt(i);

				// The union may now overlap rects already passed over
				i = Rects.Count;
			}
		}

		Rects.Add(rect);
	}

	/// <summary>Runs UpdatePixel over every tracked rect and drops the rects whose every pixel can be trimmed.
	/// Returns true when there was anything to update.</summary>
	protected bool UpdateCanvas()
	{
		if (texture == null || Rects == null || Rects.Count == 0)
		{
			return false;
		}

		for (var i = Rects.Count - 1; i >= 0; i--)
		{
			var rect = Rects[i];
			var trim = true;

			for (var y = rect.YMin; y < rect.YMax; y++)
			{
				for (var x = rect.XMin; x < rect.XMax; x++)
				{
					UpdatePixel(x, y);

					trim &= CanTrim(x, y);
				}
			}

			if (trim == true)
			{
				Rects.RemoveAt(i);
			}
		}

		return true;
	}

	protected abstract void UpdatePixel(int x, int y);

	protected abstract bool CanTrim(int x, int y);
}
