// Stands in for the painting library's core, which is not in this project: one texture of a
// P3D_Paintable, found through its material slot, and the canvas it is painted on.
using UnityEngine;

namespace PaintIn3D
{
	[System.Serializable]
	public class P3dPaintableTexture
	{
		/// <summary>The group that painters pick with their group mask.</summary>
		public int Group;

		public P3D_CoordType Coord;

		public P3dSlot MaterialTexture = new P3dSlot(0, "_MainTex");

		public P3D_Canvas Canvas = new P3D_Canvas();

		/// <summary>The texture's pixels before any paint.</summary>
		[System.NonSerialized]
		public Color[] OriginalPixels;
	}
}

[System.Serializable]
public class P3D_Canvas
{
	/// <summary>The copy of the texture that is painted on, set when the paintable wakes.</summary>
	public Texture2D Texture;

	public Vector2 Tiling = Vector2.one;

	public Vector2 Offset;
}
