/*
 * Destroys its GameObject when a countdown in seconds runs out. The countdown drops as time passes
 * in Update, and by secondsPerHit on each hit that is not a preview.
 */
using UnityEngine;
using PaintIn3D;

namespace PaintIn3D
{
	/// <summary>This component will allow you to destroy the current GameObject after a number of seconds, or when this<b>HandleHit</b> method is called.
	/// Either call the <b>DestroyNow</b> method at any time to destroy it, or hook up <b>DamagePainter.OnHit</b> to <b>HandleHit</b>.</summary>
	[AddComponentMenu("Paint in 3D/P3D Destroyer")]
	[HelpURL("https://paint-in-3d.example/wiki/P3dDestroyer")]
	public class P3dDestroyer : MonoBehaviour, IHitHandler
	{
		[SerializeField] private float seconds;
		[SerializeField] private float secondsPerHit = 10.0f;

		/// <summary>This allows you to check, or set the time this GameObject is alive for.</summary>
		public float Seconds { set { seconds = value; } get { return seconds; } }
		
		/// <summary>This allows you to check, or set the time removed from this GameObject's life each time it is hit. If it hits zero, it'll die.</summary>
		public float SecondsPerHit { set { secondsPerHit = value; } get { return secondsPerHit; } }

		/// <summary>This method will destroy the current GameObject.</summary>
		public void DestroyNow()
		{
			Destroy(gameObject);
		}

		protected virtual void Update()
		{
			// A negative seconds turns off the timed countdown. The default of 0 destroys the
			// object on its first Update.
			if (seconds >= 0.0f)
			{
				seconds -= Time.deltaTime;
				
				if (seconds <= 0.0f)
				{
					DestroyNow();
				}
			}
		}

		public void HandleHit(Vector3 position, Vector3 normal, bool preview, float pressure)
		{
			// A preview only shows where paint would go, so it takes no life.
			if (preview == true)
			{
				return;
			}

			// Runs even when a negative seconds has turned off the timer. For example, with
			// seconds at 25 and 10 per hit, the object is destroyed on the third hit (15, 5, -5).
			seconds -= secondsPerHit;
			
			if (seconds <= 0.0f)
			{
				DestroyNow();
			}
		}
	}
}
