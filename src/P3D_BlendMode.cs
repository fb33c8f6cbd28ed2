/// <summary>This enum lets you specify the blending of a paint in a material.
/// WARNING: This enum is converted to a float in the shader, so if you change the order of the entries you MUST update all your materials!</summary>
public enum P3D_BlendMode
{
	/// <summary>Standard alpha blending.</summary>
	AlphaBlend,
	/// <summary>Same as AlphaBlend, but doesn't affect the alpha of the paint.</summary>
	AlphaBlendRgb,
	/// <summary>Erase the alpha of whatever we're painting on.</summary>
	AlphaErase,
	/// <summary>Add the color emitted by the brush.</summary>
	AdditiveBlend,
	/// <summary>Subtract the color emitted by the brush.</summary>
	SubtractiveBlend,
	/// <summary>Normal mapping blending.</summary>
	NormalBlend,
	/// <summary>Replaces the destination alpha with the source alpha.</summary>
	Replace
}
