// Stands in for the painting library's core, which is not in this project: the helper functions
// that the painting components call.
using UnityEngine;

public static class P3D_Helper
{
	/// <summary>The given camera, else the main camera.</summary>
	public static Camera GetCamera(Camera camera)
	{
		return camera != null ? camera : Camera.main;
	}

	/// <summary>How far to move toward a target this frame: 1 - e^(-dampening x elapsed).</summary>
	public static float DampenFactor(float dampening, float elapsed)
	{
		return 1.0f - Mathf.Exp(-dampening * elapsed);
	}

	/// <summary>Eases current toward target, moving at least minStep units a second.</summary>
	public static float Dampen(float current, float target, float dampening, float elapsed, float minStep)
	{
		var value = Mathf.Lerp(current, target, DampenFactor(dampening, elapsed));

		return Mathf.MoveTowards(value, target, minStep * elapsed);
	}

	public static Vector3 Dampen3(Vector3 current, Vector3 target, float dampening, float elapsed, float minStep)
	{
		var value = Vector3.Lerp(current, target, DampenFactor(dampening, elapsed));

		return Vector3.MoveTowards(value, target, minStep * elapsed);
	}

	/// <summary>1 / value, or 0 for 0.</summary>
	public static float Reciprocal(float value)
	{
		return value != 0.0f ? 1.0f / value : 0.0f;
	}

	public static bool IndexInMask(int index, int mask)
	{
		return (mask & (1 << index)) != 0;
	}

	/// <summary>The mesh of the object's MeshFilter and the object's scale; bakedMesh is left as it is.</summary>
	public static Mesh GetMesh(GameObject gameObject, ref Mesh bakedMesh, ref Vector3 scale)
	{
		var meshFilter = gameObject.GetComponent<MeshFilter>();

		scale = gameObject.transform.lossyScale;

		return meshFilter != null ? meshFilter.sharedMesh : null;
	}

	/// <summary>The pixel under a UV, after tiling and offset, wrapped onto the texture.</summary>
	public static Vector2 CalculatePixelFromCoord(Vector2 uv, Vector2 tiling, Vector2 offset, int width, int height)
	{
		var u = uv.x * tiling.x + offset.x;
		var v = uv.y * tiling.y + offset.y;

		return new Vector2((u - Mathf.FloorToInt(u)) * width, (v - Mathf.FloorToInt(v)) * height);
	}

	/// <summary>Maps the unit square onto a box of size pixels centred on position, turned by angle radians.</summary>
	public static P3D_Matrix CreateMatrix(Vector2 position, Vector2 size, float angle)
	{
		var cos = (float)System.Math.Cos(angle);
		var sin = (float)System.Math.Sin(angle);
		var m   = new P3D_Matrix { m00 = cos * size.x, m01 = -sin * size.y, m10 = sin * size.x, m11 = cos * size.y };

		m.m02 = position.x - (m.m00 + m.m01) * 0.5f;
		m.m12 = position.y - (m.m10 + m.m11) * 0.5f;

		return m;
	}

	/// <summary>The renderer's own copy of the material at index, or null.</summary>
	public static Material GetMaterial(GameObject gameObject, int index)
	{
		var renderer = gameObject != null ? gameObject.GetComponent<Renderer>() : null;

		if (renderer != null)
		{
			var materials = renderer.materials;

			if (index >= 0 && index < materials.Length)
			{
				return materials[index];
			}
		}

		return null;
	}
}
