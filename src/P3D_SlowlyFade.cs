/*
 * Fades painted pixels back toward TargetColor over time, building on P3D_ActiveCanvas by
 * overriding UpdatePixel and CanTrim. Update builds up a fade step. Once the step is large enough,
 * it runs UpdateCanvas and then sends the texture to the GPU with Apply.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>This component will slowly fade the paint on your texture to the <b>TargetColor</b> over time. To use this, simply attach it to the object with your P3D_Paintable.</summary>
public class P3D_SlowlyFade : P3D_ActiveCanvas
{
	/// <summary>
	/// The fade built up since the last pass. UpdatePixel uses it as the step for each channel, and
	/// it is reset to 0 after each pass.
	/// </summary>
	[SerializeField]
	private float fadeAmount;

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

	protected virtual void Update()
	{
		if (FadeTime > 0.0f)
		{
			fadeAmount += P3D_Helper.Reciprocal(FadeTime) * Time.deltaTime;
		}
		
		// Groups the work into passes. With a FadeThreshold of 25, a pass waits until fadeAmount
		// reaches 25/255, about 0.098, so each pass moves a channel by at least that much. A
		// FadeTime of 0 or less stops the build-up, and then no fading happens.
		if (fadeAmount * 255.0f >= FadeThreshold)
		{
			if (UpdateCanvas() == true)
			{
				// Apply uploads the SetPixel changes. It is skipped when UpdateCanvas returns
				// false.
				texture.Apply();
			}

			fadeAmount = 0.0f;
		}
	}

	// This method moves the specified pixel of the texture toward the target color
	protected override void UpdatePixel(int x, int y)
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

	// This method returns true if the specified pixel can be trimmed
	protected override bool CanTrim(int x, int y)
	{
		// A pixel that has reached TargetColor is no longer changed by UpdatePixel.
		return texture.GetPixel(x, y) == TargetColor;
	}
}
