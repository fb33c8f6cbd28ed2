/*
 * Destroys whatever Object is assigned to Target when DestroyTarget is called, usually wired to
 * another component's UnityEvent such as a hit or delay.
 */
using UnityEngine;

/// <summary>This component allows you to destroy a target object, such as an explosion, created by another event, like OnContact</summary>
public class P3D_Destroyer : MonoBehaviour
{
	/// <summary>The target object you want to destroy</summary>
	[Tooltip("The target object you want to destroy")]
	public Object Target;

	// Call this from an arbitrary event
	public void DestroyTarget()
	{
		Destroy(Target);
	}
}
