/*
 * Invokes the OnAwake UnityEvent once, in Awake, so scene setup can be wired in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>This component allows you to call the OnAwake event. This can be useful for setting up your scene without the need to write any code.</summary>
public class P3D_OnAwake : MonoBehaviour
{
	/// <summary>This event is called in Awake.</summary>
	public UnityEvent OnAwake;

	// Called when this component is instantiated
	protected virtual void Awake()
	{
		OnAwake.Invoke();
	}
}
