/*
 * Shows a preview of the brush on a paintable instead of painting it. The one-argument PaintAt
 * checks the point and can weaken the brush by distance, then hands off to the two-argument
 * overload. That overload walks the paintable's textures, keeps those in GroupMask that have a
 * canvas texture, turns the hit UV into a pixel position and brush matrix, and asks
 * P3D_BrushPreview to draw it on the mesh.
 */
using UnityEngine;

/// <summary>This component allows you to preview where the <b>P3D_Painter</b> will paint the next <b>P3D_Paintable</b>. To use this, your Painter component must make use of a P3D_Reader component (e.g. P3D_PaintSphere). You must then add this component to the same GameObject your P3D_PaintSphere component is on.</summary>
/// You should then hook up the <b>PaintAt</b> event to your P3D_Reader, or call it manually.
public class P3D_PainterPreview : MonoBehaviour
{
	/// The settings for the brush we will paint with.
	[Tooltip("The settings for the brush we will paint with")]
	public P3D_Brush Brush;
	
	/// The paintable texture groups you want to be able to paint.
	[Tooltip("The paintable texture groups you want to be able to paint")]
	public P3D_GroupMask GroupMask = -1;
	
	/// Should the brush opacity fade if it's far from the hit origin?
	[Tooltip("Should the brush opacity fade if it's far from the hit origin?")]
	public bool FadeByDistance;

	/// Should the preview brush use the brush shape color?
	[Tooltip("Should the preview brush use the brush shape color?")]
	public bool UseShapeColor = true;

	/// <summary>
	/// Passed by ref to GetMesh together with scale, so whatever GetMesh stores here is still there
	/// on later calls.
	/// </summary>
	private Mesh bakedMesh;

	private Vector3 scale;

	/// This method tries to paint the specified <b>P3D_Point</b> like the <b>Brush</b> setting.</summary>
	public virtual void PaintAt(P3D_Point point)
	{
		if (point != null && point.Paintable != null)
		{
			if (FadeByDistance == true)
			{
				// The opacity is scaled on the object returned by GetTempClone. For example, a
				// Distance01 of 0.25 multiplies opacity by 0.75, and a Distance01 of 1 gives an
				// opacity of 0.
				var clone = Brush.GetTempClone();
				
				clone.Opacity *= 1.0f - point.Distance01;
				
				PaintAt(clone, point);
			}
			else
			{
				PaintAt(Brush, point);
			}
		}
	}

	/// This method tries to preview the specified <b>P3D_Brush</b> at the specified <b>P3D_Point</b>.</summary>
	public virtual void PaintAt(P3D_Brush brush, P3D_Point point)
	{
		// Assumes point and point.Paintable are not null; only the one-argument overload checks
		// them.
		var paintable = point.Paintable;

		if (paintable.Textures != null)
		{
			// Every texture that passes the group test gets its own Show call, so several matching
			// textures give several previews.
			for (var i = paintable.Textures.Count - 1; i >= 0; i--)
			{
				var texture = paintable.Textures[i];

				if (texture != null && P3D_Helper.IndexInMask(texture.Group, GroupMask) == true)
				{
					var canvas = texture.Canvas;

					if (canvas != null)
					{
						var texture2d = canvas.Texture;

						if (texture2d != null)
						{
							var mesh = P3D_Helper.GetMesh(point.GameObject, ref bakedMesh, ref scale);
							
							if (mesh != null)
							{
								var width  = texture2d.width;
								var height = texture2d.height;

								var uv    = point.GetUV(texture.Coord);
								// The UV is adjusted by the canvas tiling and offset and turned
								// into pixel coordinates for this texture's width and height. The
								// brush matrix is then built at that pixel and inverted.
								var pixel = P3D_Helper.CalculatePixelFromCoord(uv, canvas.Tiling, canvas.Offset, width, height);

								var tiling = P3D_Helper.CreateMatrix(pixel + new Vector2(0.01f, 0.01f), brush.Size * 0.999f, brush.Angle).Inverse;
								var size   = new Vector2(width, height);

								P3D_BrushPreview.Show(mesh, scale, texture.MaterialTexture.Index, point.GameObject.transform, tiling, size, brush.Color, brush.Shape, UseShapeColor, canvas.Tiling, canvas.Offset);
							}
						}
					}
				}
			}
		}
	}
}
