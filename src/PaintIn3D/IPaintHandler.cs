/*
 * Callback for components told of paint, or previewed paint, on a texture.
 */
using UnityEngine;

namespace PaintIn3D
{
	public interface IPaintHandler
	{
		void HandlePaint(P3dPaintableTexture paintableTexture, bool preview);
	}
}
