namespace PaintIn3D
{
	/// <summary>The blend modes of the brush used by the P3dHit component.</summary>
	public enum P3dBlendMode
	{
		/// <summary>Traditional paint blending.</summary>
		AlphaBlend,
		/// <summary>Like AlphaBlend, but doesn't affect the destination alpha.</summary>
		AlphaBlendRGB,
		/// <summary>Simple addition blending.</summary>
		Additive,
		/// <summary>Simple subtraction blending.</summary>
		Subtractive,
		/// <summary>Simple addition blending and also limit the result to above 0.</summary>
		SoftAdditive
	}
}
