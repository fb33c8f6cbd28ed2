namespace PaintIn3D
{
	/// <summary>The channels available on the mesh that can be used to lookup paint textures.</summary>
	public enum P3dChannel
	{
		/// <summary>UV Channel 0 (primary UV channel).</summary>
		UV0,
		/// <summary>UV Channel 1 (lightmap UV channel).</summary>
		UV1,
		/// <summary>UV Channel 2.</summary>
		UV2,
		/// <summary>UV Channel 3.</summary>
		UV3
	}
}
