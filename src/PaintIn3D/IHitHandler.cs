using UnityEngine;

namespace PaintIn3D
{
	/// <summary>This interface allows you to hook into the PaintIn3D events.
	/// This interface can be implemented on another component with an OnHit method.
	/// Once implement you can hook this component up to the P3D_Hit component's OnHit callback.</summary>
	public interface IHitHandler
	{
		/// <summary>This method gets called when a ray cast hit a paintable object.
		/// This method will both be called in-game and in the editor, with the 'preview' parameter telling you which state you're in.
		/// Once you're in-game and preview is false this method will only be called if the ray actually applies paint.</summary>
		/// <param name="position">The position in world space of the hit.</param>
		/// <param name="normal">The normal in world space of the hit.</param>
		/// <param name="preview">Are we in a preview state (e.g. in the editor when hovering) or is this a final press (e.g. in-game)?</param>
		/// <param name="pressure">The brush pressure of the hit.</param>
		void HandleHit(Vector3 position, Vector3 normal, bool preview, float pressure);
	}
}
