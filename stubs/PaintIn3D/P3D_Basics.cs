// Stands in for the painting library's core, which is not in this project: small value types
// that the painting components pass around.
using UnityEngine;

/// <summary>A box of pixels on a texture, from XMin and YMin up to but not including XMax and YMax.</summary>
public struct P3D_Rect
{
	public int XMin;
	public int XMax;
	public int YMin;
	public int YMax;

	public P3D_Rect(int xMin, int xMax, int yMin, int yMax)
	{
		XMin = xMin;
		XMax = xMax;
		YMin = yMin;
		YMax = yMax;
	}
}

/// <summary>A bit mask of paintable texture groups; -1 is every group.</summary>
[System.Serializable]
public struct P3D_GroupMask
{
	public int Mask;

	public static implicit operator int(P3D_GroupMask groupMask) { return groupMask.Mask; }

	public static implicit operator P3D_GroupMask(int mask) { return new P3D_GroupMask { Mask = mask }; }
}

public class P3D_Tree
{
	/// <summary>The shape of a proximity search.</summary>
	public enum Shape
	{
		Sphere,
		Box
	}
}

/// <summary>A 2-D affine matrix, mapping the brush's unit square to pixels on a texture.</summary>
public struct P3D_Matrix
{
	public float m00, m01, m02, m10, m11, m12;

	public P3D_Matrix Inverse
	{
		get
		{
			var det = m00 * m11 - m01 * m10;
			var i00 = m11 / det; var i01 = -m01 / det; var i10 = -m10 / det; var i11 = m00 / det;

			return new P3D_Matrix { m00 = i00, m01 = i01, m02 = -(i00 * m02 + i01 * m12), m10 = i10, m11 = i11, m12 = -(i10 * m02 + i11 * m12) };
		}
	}

	public Vector2 MultiplyPoint(Vector2 p)
	{
		return new Vector2(m00 * p.x + m01 * p.y + m02, m10 * p.x + m11 * p.y + m12);
	}
}
