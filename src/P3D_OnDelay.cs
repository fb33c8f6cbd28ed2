/*
 * Counts Seconds down by frame time and invokes OnDelay once when it reaches zero.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>This can be useful for running OnAction after a certain amount of time. For example, it can be used to fade out an image after X seconds.</summary>
public class P3D_OnDelay : MonoBehaviour
{
	/// <summary>Seconds left until OnAction gets called</summary>
	[Tooltip("Seconds left until OnAction gets called")]
	public float Seconds = 1.0f;

	public UnityEvent OnDelay;

	// Called every frame
	protected virtual void Update()
	{
		if (Seconds > 0.0f)
		{
			Seconds -= Time.deltaTime;

			if (Seconds <= 0.0f)
			{
				// Pinning the value at zero keeps the outer check false, so the event never
				// repeats. A starting value of zero or less never fires.
				Seconds = 0.0f;

				OnDelay.Invoke();
			}
		}
	}
}
