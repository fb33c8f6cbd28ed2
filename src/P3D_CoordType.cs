/// <summary>This enum lets you specify the channels that paint geometry can use.
/// WARNING: This enum is converted to a float in the shader, so if you change the order of the entries you MUST update all your materials!</summary>
public enum P3D_CoordType
{
	/// <summary>Use whatever UV set was bound to the current texture slot (e.g. UV1 -> _MainTex_UV0).</summary>
	UV1,
	/// <summary>Use whatever UV set was bound to the current texture slot (e.g. UV2 -> _MainTex_UV2).</summary>
	UV2,
	/// <summary>Use whatever UV set was bound to the current texture slot (e.g. UV3 -> _MainTex_UV3).</summary>
	UV3,
	/// <summary>Use whatever UV set was bound to the current texture slot (e.g. UV4 -> _MainTex_UV4).</summary>
	UV4
}
