/*
 * Copies the Color set in the inspector into Target's brush when ChangeColor is called, for
 * example from a UI event.
 */
using UnityEngine;

/// <summary>This component lets you dynamically set the <b>P3D_Painter.Brush.Color</b> setting based on a Color. To use this, add it to the object with your P3D_Paintable component, set the <b>Target</b> to the <b>P3D_Painter</b> you want to change.</summary>
public class P3D_PainterColor : MonoBehaviour
{
	/// The Painter component you want to change.
	[Tooltip("The Painter component you want to change")]
	public P3D_Painter Target;
	
	/// The color you want to paint the target with.
	[Tooltip("The color you want to paint the target")]
	public Color       Color = Color.white;
	
	/// This method allows you to quickly set the <b>P3D_Painter.Brush.Color</b> setting using a Unity event.
	/// To use this feature, simply hook up a UnityEvent to this method from a component like a UI Button.</summary>
	public void ChangeColor()
	{
		// Does nothing when Target or its Brush is missing, so the event can fire before setup
		// without a null reference.
		if (Target != null)
		{
			var brush = Target.Brush;
			
			if (brush != null)
			{
				brush.Color = Color;
			}
		}
	}
}
