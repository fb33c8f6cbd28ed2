/// <summary>This shader enum lets you specify the color formats painted to the <b>_BaseColorTex</b> texture.
/// WARNING: This enum is converted to a float in the shader, so if you change the order of the entries you MUST update all your materials!</summary>
public enum P3D_Format
{
	/// <summary>These texels will paint color and alpha (e.g. painting (1,1,1,1) on (0,0,0,0) would give you (1,1,1,1)).</summary>
	TruecolorRGBA,
	/// <summary>These texels will paint color, but not alpha (e.g. painting (1,1,1,1) on (0,0,0,0) would give you (1,1,1,0)).</summary>
	TruecolorRGB,
	/// <summary>These texels will paint alpha, but not color (e.g. painting (1,1,1,1) on (0,0,0,0) would give you (0,0,0,1)).</summary>
	TruecolorA
}
