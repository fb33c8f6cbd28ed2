/*
 * Each frame, reads whether Requires is held and sets every listed GameObject active, and every
 * listed ParticleSystem's emission enabled, to match. Null lists and null entries are skipped, and
 * everything switches off again as soon as the key is released.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>This component allows you to control the enabled state of a GameObject when holding down a specified key</summary>
public class P3D_HoldToEnable : MonoBehaviour
{
	/// <summary>The GameObjects that will be enabled</summary>
	[Tooltip("The GameObjects that will be enabled")]
	public List<GameObject> GameObjects;

	/// <summary>The ParticleSystems that will be enabled</summary>
	[Tooltip("The ParticleSystems that will be enabled")]
	public List<ParticleSystem> ParticleSystems;

	/// <summary>The key that must be held down to enable</summary>
	[Tooltip("The key that must be held down to enable")]
	public KeyCode Requires = KeyCode.Mouse0;

	// Called every frame
	protected virtual void Update()
	{
		// Setting Requires to None makes the state always true, which keeps everything enabled.
		var state = Input.GetKey(Requires) || Requires == KeyCode.None; // Get state now outside loop

		if (GameObjects != null)
		{
			for (var i = GameObjects.Count - 1; i >= 0; i--)
			{
				var gameObject = GameObjects[i];

				if (gameObject != null)
				{
					gameObject.SetActive(state);
				}
			}
		}

		if (ParticleSystems != null)
		{
			for (var i = ParticleSystems.Count - 1; i >= 0; i--)
			{
				var p = ParticleSystems[i];

				if (p != null)
				{
					var e = p.emission;

					// Only emission is toggled, so particles already emitted live out their
					// lifetime after release.
					e.enabled = state;
				}
			}
		}
	}
}
