// Stands in for the painting library's core, which is not in this project. Drawing a preview is a
// renderer's work: this keeps what it was asked to show, so that it can be read back.
using UnityEngine;
using System.Collections.Generic;

public class P3D_BrushPreview
{
	/// <summary>Every preview asked for, oldest first; readers clear it.</summary>
	public static readonly List<P3D_BrushPreview> Shown = new List<P3D_BrushPreview>();

	public Transform Target;

	/// <summary>Maps a pixel on the texture to the brush's unit square.</summary>
	public P3D_Matrix Matrix;

	public Vector2 Size;

	public Color Color;

	public static void Show(Mesh mesh, Vector3 scale, int submesh, Transform transform, P3D_Matrix matrix, Vector2 size, Color color, Texture2D shape, bool useShapeColor, Vector2 tiling, Vector2 offset)
	{
		Shown.Add(new P3D_BrushPreview { Target = transform, Matrix = matrix, Size = size, Color = color });
	}
}
