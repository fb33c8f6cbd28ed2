/*
 * Fades painted pixels toward TargetColor, but only after a delay for each pixel has run out. A
 * second texture, found through DelayMaterialTexture, stores that delay in its alpha channel. The
 * delay pass lowers this alpha toward 0 over the tracked rects, and the fade pass only changes
 * colour pixels whose delay alpha is already 0. PostPaint records rects painted on either texture,
 * and Update runs the delay pass before the fade pass, so a pixel whose delay just reached 0 can
 * fade in the same frame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>This component changes the color texture color over time. To use this, simply attach the P3D_Paintable component.</summary>
public class P3D_SlowlyFadeDelay : P3D_ActiveCanvas
{
	[SerializeField]
	private float fadeAmount;

	[SerializeField]
	private float delayAmount;

	/// <summary>
	/// Not serialized, so UpdateTexture looks it up again instead of it being saved with the
	/// component.
	/// </summary>
	[System.NonSerialized]
	protected Texture2D delayTexture;

	/// The slot the delay texture will be copied to.
	public PaintIn3D.P3dSlot DelayMaterialTexture = new PaintIn3D.P3dSlot(0, "_MainTex");

	/// The color that painted pixels will slowly fade to.
	[Tooltip("The color that painted pixels will slowly fade to")]
	public Color TargetColor = Color.white;
	
	/// The maximum time in seconds it takes to fade a pixel back.
	[Tooltip("The maximum time in seconds it takes to fade a pixel back")]
	public float FadeTime = 5.0f;
	
	/// The minimum amount of RGBA change required to update the texture.
	[Tooltip("The minimum amount of RGBA change required to update the texture")]
	[Range(1, 255)]
	public int FadeThreshold = 25;

	/// The maximum time in seconds it takes to delay the fade.
	[Tooltip("The maximum time in seconds it takes to delay the fade")]
	public float DelayTime = 3.0f;
	
	/// The minimum amount of RGBA change required to update the texture.
	[Tooltip("The minimum amount of RGBA change required to update the texture")]
	[Range(1, 255)]
	public int DelayThreshold = 25;

	public override void UpdateTexture()
	{
		base.UpdateTexture();
		
		// Null when the slot has no texture, or has one that is not a Texture2D. Both passes then
		// skip their work.
		delayTexture = DelayMaterialTexture.FindTexture(gameObject) as Texture2D;
	}

	protected virtual void Update()
	{
		UpdateDelay();
		UpdateFade();
	}
	
	private void UpdateDelay()
	{
		if (DelayTime > 0.0f)
		{
			delayAmount += P3D_Helper.Reciprocal(DelayTime) * Time.deltaTime;
		}
		
		// Uses the same grouping into passes as the fade. A DelayThreshold of 25 waits for
		// delayAmount to reach 25/255, about 0.098, and each pass lowers the delay alpha by that
		// much. A fully opaque delay pixel therefore needs about eleven passes.
		if (delayAmount * 255.0f >= DelayThreshold)
		{
			if (Rects != null && delayTexture != null)
			{
				for (var i = Rects.Count - 1; i >= 0; i--)
				{
					var rect = Rects[i];
				
					for (var y = rect.YMin; y < rect.YMax; y++)
					{
						for (var x = rect.XMin; x < rect.XMax; x++)
						{
							// SetPixel writes to the CPU copy that UpdatePixel reads with
							// GetPixel. No Apply is called for this texture here.
							var color = delayTexture.GetPixel(x, y);
							
							color.a = Mathf.MoveTowards(color.a, 0.0f, delayAmount);
							
							delayTexture.SetPixel(x, y, color);
						}
					}
				}
			}

			delayAmount = 0.0f;
		}
	}

	private void UpdateFade()
	{
		if (FadeTime > 0.0f)
		{
			fadeAmount += P3D_Helper.Reciprocal(FadeTime) * Time.deltaTime;
		}
		
		if (fadeAmount * 255.0f >= FadeThreshold)
		{
			// UpdatePixel reads delayTexture, so the fade pass waits until that texture exists.
			if (delayTexture != null && UpdateCanvas() == true)
			{
				texture.Apply();
			}

			fadeAmount = 0.0f;
		}
	}

	protected override void PostPaint(Texture2D canvas, P3D_Rect rect, P3D_Point point)
	{
		// Only paint on the colour texture or the delay texture adds its rect through AddRect.
		if (canvas == texture || canvas == delayTexture)
		{
			AddRect(rect);
		}
	}

	// This method moves the specified pixel of the texture toward the target color once its delay has run out
	protected override void UpdatePixel(int x, int y)
	{
		// A delay alpha of exactly 0 means the wait is over. MoveTowards in UpdateDelay lands
		// exactly on 0.
		if (delayTexture.GetPixel(x, y).a == 0.0f)
		{
			var color = texture.GetPixel(x, y);

			// Move each color to the target
			color.r = Mathf.MoveTowards(color.r, TargetColor.r, fadeAmount);
			color.g = Mathf.MoveTowards(color.g, TargetColor.g, fadeAmount);
			color.b = Mathf.MoveTowards(color.b, TargetColor.b, fadeAmount);
			color.a = Mathf.MoveTowards(color.a, TargetColor.a, fadeAmount);

			// Write it
			texture.SetPixel(x, y, color);
		}
	}

	// This method returns true if the specified pixel can be trimmed
	protected override bool CanTrim(int x, int y)
	{
		return texture.GetPixel(x, y) == TargetColor;
	}
}
