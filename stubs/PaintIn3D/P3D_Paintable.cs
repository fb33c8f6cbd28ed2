// Stands in for the painting library's core, which is not in this project: a component whose
// textures can be painted, and the scene searches that find points on paintable surfaces. Here a
// paintable's surface is the sphere of its SphereCollider, and the UV of a surface point comes from
// its direction from the sphere's centre in the paintable's own rotation: u from the angle around
// y, v from the height.
//
// The trailing bool of the searches, fromInside: when true, a ray, segment or search position that
// starts inside a paintable's sphere still finds its surface (where it leaves the sphere, or the
// nearest surface point); when false such a paintable is skipped.
using UnityEngine;
using PaintIn3D;
using System.Collections.Generic;
using System.Linq;

public class P3D_Paintable : MonoBehaviour
{
	/// <summary>The textures that can be painted.</summary>
	public List<P3dPaintableTexture> Textures = new List<P3dPaintableTexture> { new P3dPaintableTexture() };

	private static List<P3D_Paintable> enabledPaintables = new List<P3D_Paintable>();

	// Paints on a copy of each texture, set on the renderer's own material, so copies of one prefab never share paint
	protected virtual void Awake()
	{
		foreach (var paintableTexture in Textures)
		{
			var material = paintableTexture.MaterialTexture.FindMaterial(gameObject);
			var source   = material != null ? material.GetTexture(paintableTexture.MaterialTexture.Name) as Texture2D : null;

			if (source != null)
			{
				var copy = new Texture2D(source.width, source.height);

				copy.name = source.name;
				copy.SetPixels(source.GetPixels());

				paintableTexture.OriginalPixels = source.GetPixels();
				paintableTexture.Canvas.Texture = copy;

				material.SetTexture(paintableTexture.MaterialTexture.Name, copy);
			}
		}
	}

	protected virtual void OnEnable()
	{
		enabledPaintables.Add(this);
	}

	protected virtual void OnDisable()
	{
		enabledPaintables.Remove(this);
	}

	/// <summary>Blends the brush's ellipse over the point on every texture whose group is in the mask.</summary>
	public void Paint(P3D_Brush brush, P3D_Point point, P3D_GroupMask groupMask)
	{
		foreach (var paintableTexture in Textures)
		{
			var texture = paintableTexture.Canvas.Texture;

			if (texture == null || P3D_Helper.IndexInMask(paintableTexture.Group, groupMask) == false)
			{
				continue;
			}

			// Columns wrap around the width, as u wraps around the sphere; rows are clamped
			var pixel  = Pixel(paintableTexture, point);
			var reach  = Mathf.Max(brush.Size.x, brush.Size.y) * 0.5f;
			var xMin   = Mathf.FloorToInt(pixel.x - reach);
			var rect   = new P3D_Rect(
				xMin, System.Math.Min(Mathf.FloorToInt(pixel.x + reach) + 1, xMin + texture.width),
				Mathf.Clamp(Mathf.FloorToInt(pixel.y - reach), 0, texture.height), Mathf.Clamp(Mathf.FloorToInt(pixel.y + reach) + 1, 0, texture.height));
			var parts  = Wrap(rect, texture.width);

			if (P3D_Brush.OnPrePaint != null)
			{
				P3D_Brush.OnPrePaint(texture, parts[0], point);
			}

			var inverse = P3D_Helper.CreateMatrix(pixel, brush.Size, brush.Angle).Inverse;
			var color   = brush.Color;
			var alpha   = color.a * brush.Opacity;

			for (var y = rect.YMin; y < rect.YMax; y++)
			{
				for (var x = rect.XMin; x < rect.XMax; x++)
				{
					var square = inverse.MultiplyPoint(new Vector2(x + 0.5f, y + 0.5f)) - new Vector2(0.5f, 0.5f);

					if (square.magnitude <= 0.5f)
					{
						var column = (x % texture.width + texture.width) % texture.width;
						var old    = texture.GetPixel(column, y);

						texture.SetPixel(column, y, new Color(
							Mathf.Lerp(old.r, color.r, alpha), Mathf.Lerp(old.g, color.g, alpha), Mathf.Lerp(old.b, color.b, alpha), alpha + old.a * (1.0f - alpha)));
					}
				}
			}

			texture.Apply();

			foreach (var activeCanvas in GetComponents<P3D_ActiveCanvas>())
			{
				foreach (var part in parts)
				{
					activeCanvas.HandlePostPaint(texture, part, point);
				}
			}
		}
	}

	// The rect's columns wrapped onto the texture: one part, or two where it goes past the right edge
	private static P3D_Rect[] Wrap(P3D_Rect rect, int width)
	{
		var start = (rect.XMin % width + width) % width;
		var end   = start + rect.XMax - rect.XMin;

		if (end > width)
		{
			return new[] { new P3D_Rect(start, width, rect.YMin, rect.YMax), new P3D_Rect(0, end - width, rect.YMin, rect.YMax) };
		}

		return new[] { new P3D_Rect(start, end, rect.YMin, rect.YMax) };
	}

	/// <summary>The colour at the point on the first texture whose group is in the mask; false when there is none.</summary>
	public bool Read(P3D_Point point, ref Color color, P3D_GroupMask groupMask)
	{
		foreach (var paintableTexture in Textures)
		{
			var texture = paintableTexture.Canvas.Texture;

			if (texture != null && P3D_Helper.IndexInMask(paintableTexture.Group, groupMask) == true)
			{
				var pixel = Pixel(paintableTexture, point);

				color = texture.GetPixel((int)pixel.x, (int)pixel.y);

				return true;
			}
		}

		return false;
	}

	/// <summary>Puts every texture back to its pixels before any paint.</summary>
	public void ClearAllColors()
	{
		foreach (var paintableTexture in Textures)
		{
			if (paintableTexture.Canvas.Texture != null && paintableTexture.OriginalPixels != null)
			{
				paintableTexture.Canvas.Texture.SetPixels(paintableTexture.OriginalPixels);
				paintableTexture.Canvas.Texture.Apply();
			}
		}
	}

	public static P3D_Point SceneFindRaycastNearest(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, bool fromInside)
	{
		return Raycast(origin, direction, maxDistance, layerMask, fromInside).FirstOrDefault();
	}

	public static P3D_Point SceneFindBetweenNearest(Vector3 start, Vector3 end, int layerMask, bool fromInside)
	{
		return SceneFindBetweenAll(start, end, layerMask, fromInside).FirstOrDefault();
	}

	public static P3D_Point SceneFindBetweenNearestRaycast(Vector3 start, Vector3 end, int layerMask, bool fromInside)
	{
		return SceneFindBetweenNearest(start, end, layerMask, fromInside);
	}

	/// <summary>Every paintable surface the segment crosses, nearest first.</summary>
	public static List<P3D_Point> SceneFindBetweenAll(Vector3 start, Vector3 end, int layerMask, bool fromInside)
	{
		return Raycast(start, end - start, Vector3.Distance(start, end), layerMask, fromInside);
	}

	/// <summary>The matrix gives the position (its translation) and the size (the length of each axis).</summary>
	public static P3D_Point SceneFindNearest(Matrix4x4 matrix, P3D_Tree.Shape shape, int layerMask)
	{
		var size = new Vector3(matrix.MultiplyVector(Vector3.right).magnitude, matrix.MultiplyVector(Vector3.up).magnitude, matrix.MultiplyVector(Vector3.forward).magnitude);

		return SceneFindNearest(matrix.MultiplyPoint(Vector3.zero), size, shape, layerMask);
	}

	public static P3D_Point SceneFindNearest(Vector3 position, Vector3 size, P3D_Tree.Shape shape, int layerMask)
	{
		return Proximity(position, size, shape, layerMask, true).FirstOrDefault();
	}

	public static List<P3D_Point> SceneFindPerpedicularAll(Vector3 position, Vector3 size, P3D_Tree.Shape shape, int layerMask, bool fromInside)
	{
		return Proximity(position, size, shape, layerMask, fromInside);
	}

	public static P3D_Point SceneFindPerpendicularNearest(Vector3 position, Vector3 size, P3D_Tree.Shape shape, int layerMask, bool fromInside)
	{
		return Proximity(position, size, shape, layerMask, fromInside).FirstOrDefault();
	}

	// Where the ray first crosses each sphere within length, nearest first
	private static List<P3D_Point> Raycast(Vector3 origin, Vector3 direction, float length, int layerMask, bool fromInside)
	{
		var points = new List<P3D_Point>();

		direction = direction.normalized;

		if (length > 0.0f && direction != Vector3.zero)
		{
			foreach (var (paintable, centre, radius) in Candidates(layerMask))
			{
				var along            = Vector3.Dot(origin - centre, direction);
				var outside          = (origin - centre).sqrMagnitude - radius * radius;
				var square           = along * along - outside;

				if (square >= 0.0f && (outside >= 0.0f || fromInside == true))
				{
					var distance = outside >= 0.0f ? -along - Mathf.Sqrt(square) : -along + Mathf.Sqrt(square);

					if (distance >= 0.0f && distance <= length)
					{
						points.Add(MakePoint(paintable, centre, origin + direction * distance, distance / length));
					}
				}
			}
		}

		return points.OrderBy(p => p.Distance01).ToList();
	}

	// Each sphere's nearest surface point that lies inside the shape around position, nearest first
	private static List<P3D_Point> Proximity(Vector3 position, Vector3 size, P3D_Tree.Shape shape, int layerMask, bool fromInside)
	{
		var points = new List<P3D_Point>();

		foreach (var (paintable, centre, radius) in Candidates(layerMask))
		{
			var offset           = position - centre;

			if (offset.magnitude < radius && fromInside == false)
			{
				continue;
			}

			var normal  = offset != Vector3.zero ? offset.normalized : Vector3.up;
			var surface = centre + normal * radius;
			var away    = surface - position;
			var scaled  = new Vector3(away.x / size.x, away.y / size.y, away.z / size.z);
			var distance01 = shape == P3D_Tree.Shape.Sphere ? scaled.magnitude : Mathf.Max(Mathf.Abs(scaled.x), Mathf.Max(Mathf.Abs(scaled.y), Mathf.Abs(scaled.z)));

			if (distance01 <= 1.0f)
			{
				points.Add(MakePoint(paintable, centre, surface, distance01));
			}
		}

		return points.OrderBy(p => p.Distance01).ToList();
	}

	// Enabled paintables on active objects, on a layer in the mask, with an enabled SphereCollider, and that sphere in world space
	private static IEnumerable<(P3D_Paintable, Vector3, float)> Candidates(int layerMask)
	{
		foreach (var paintable in enabledPaintables.ToArray())
		{
			var sphere = paintable.GetComponent<SphereCollider>();

			if (sphere != null && sphere.enabled == true && (layerMask & (1 << paintable.gameObject.layer)) != 0)
			{
				var scale = sphere.transform.lossyScale;

				yield return (paintable, sphere.transform.TransformPoint(sphere.center), sphere.radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Max(Mathf.Abs(scale.y), Mathf.Abs(scale.z))));
			}
		}
	}

	// The pixel under the point on a paintable texture, after its canvas tiling and offset
	private static Vector2 Pixel(P3dPaintableTexture paintableTexture, P3D_Point point)
	{
		var canvas = paintableTexture.Canvas;

		return P3D_Helper.CalculatePixelFromCoord(point.GetUV(paintableTexture.Coord), canvas.Tiling, canvas.Offset, canvas.Texture.width, canvas.Texture.height);
	}

	private static P3D_Point MakePoint(P3D_Paintable paintable, Vector3 centre, Vector3 position, float distance01)
	{
		var normal = (position - centre).normalized;
		var local  = Quaternion.Inverse(paintable.transform.rotation) * normal;
		var u      = Mathf.Atan2(local.x, local.z) / (2.0f * Mathf.PI) + 0.5f;
		var v      = (local.y + 1.0f) * 0.5f;

		return new P3D_Point { Paintable = paintable, GameObject = paintable.gameObject, Position = position, Normal = normal, UV = new Vector2(u, v), Distance01 = distance01 };
	}
}
