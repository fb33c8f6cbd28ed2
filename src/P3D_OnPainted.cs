/*
 * Listens to the static P3D_Brush.OnPrePaint event while enabled. It invokes OnPainted whenever
 * the texture being painted is the one MaterialTexture finds on this GameObject. The texture is
 * looked up on the first paint and cached, and UpdateTexture refreshes it.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>This component will watch a texture on a GameObject, and invoke the OnPainted events when it gets painted.</summary>
public class P3D_OnPainted : MonoBehaviour
{
	[System.Serializable] public class PointEvent : UnityEvent<P3D_Point> {}

	public PointEvent OnPainted;

	/// <summary>This allows you to specify the texture using the Get functions.</summary>
	public PaintIn3D.P3dSlot MaterialTexture = new PaintIn3D.P3dSlot(0, "_MainTex");

	[System.NonSerialized]
	private Texture2D texture;

	// This method allows you to update the cached texture based on the values set in MaterialTexture
	[ContextMenu("Update Texture")]
	public void UpdateTexture()
	{
		// The as cast leaves texture null when the found texture is not a Texture2D, in which case
		// the lookup is retried on every paint.
		texture = MaterialTexture.FindTexture(gameObject) as Texture2D;
	}

	// Called after this component gets enabled
	protected virtual void OnEnable()
	{
		P3D_Brush.OnPrePaint += PrePaint;
	}

	// Called after this component gets disabled
	protected virtual void OnDisable()
	{
		// The event is static, so without unsubscribing it would keep calling into this component
		// after it is disabled.
		P3D_Brush.OnPrePaint -= PrePaint;
	}

	// When textures are painted this method gets called before painting has occurred
	private void PrePaint(Texture2D paintedTexture, P3D_Rect rect, P3D_Point point)
	{
		if (texture == null)
		{
			UpdateTexture();
		}

		if (paintedTexture == texture)
		{
			OnPainted.Invoke(point);
		}
	}
}
