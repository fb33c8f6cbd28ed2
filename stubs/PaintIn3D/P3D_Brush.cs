// Stands in for the painting library's core, which is not in this project: the brush settings
// that painters paint with.
using UnityEngine;

[System.Serializable]
public class P3D_Brush
{
	public Color Color = Color.white;

	/// <summary>Multiplies the colour's alpha when painting.</summary>
	public float Opacity = 1.0f;

	/// <summary>The turn of the brush in radians.</summary>
	public float Angle;

	/// <summary>The width and height of the brush's ellipse in pixels.</summary>
	public Vector2 Size = new Vector2(10.0f, 10.0f);

	/// <summary>The shape texture that a preview shows.</summary>
	public Texture2D Shape;

	/// <summary>Raised before a paintable paints a texture, with the pixels it will change.</summary>
	public static System.Action<Texture2D, P3D_Rect, P3D_Point> OnPrePaint;

	private static P3D_Brush tempClone;

	/// <summary>A shared copy that can be changed for one paint, leaving this brush as it is.</summary>
	public P3D_Brush GetTempClone()
	{
		if (tempClone == null)
		{
			tempClone = new P3D_Brush();
		}

		tempClone.Color   = Color;
		tempClone.Opacity = Opacity;
		tempClone.Angle   = Angle;
		tempClone.Size    = Size;
		tempClone.Shape   = Shape;

		return tempClone;
	}
}
