/*
 * Launches sauce ball prefabs from the aim point, with shooting gated by two flags. isAbleToShoot
 * is set by the sauce and reticle methods; hasShot is a cooldown that Update clears after
 * shootInterval seconds. When shooting isn't allowed, Shoot asks the reticle pointer to change
 * sauce instead.
 */
using UnityEngine;

public class ControlInput : MonoBehaviour {
	public float speed = 10f; // how fast the sauce ball is launched
	public SauceManager sauceManagerRef;
	public SauceReticlePointer sauceReticlePointer;  // show sauce type currently selecting
	public GameManager gameManagerRef;
	public Sounds sounds;

	public GameObject[] sauceBalls; // sauce ball prefabs, one per sauce type
	public GameObject aimCardboard;

	public Renderer reticleRend;
	public Renderer cardboardSauceRend;

	private float shootTimer;
	private bool isAbleToShoot;
	private bool hasShot;
	private static float shootInterval = 0.35f; // spam control of the shootInterval time

	// Use this for initialization
	void Start () {
		reticleRend.enabled = false;
		cardboardSauceRend.enabled = false;
		isAbleToShoot = false;
	}

	// Update is called once per frame
	void Update () {
		// A shot sets hasShot, and it is cleared after 0.35 seconds of frames, so at most about
		// three shots fire per second.
		if (hasShot) {
			shootTimer += Time.deltaTime;
			if (shootTimer >= shootInterval) {
				hasShot = false;
				shootTimer = 0;
			}
		}
	}

	public void showRecticle () {
		reticleRend.enabled = true;
		isAbleToShoot = false;
	}

	public void hideRecticle () {
		reticleRend.enabled = false;
		if (gameManagerRef.GetCurrentState () == GameManager.PLAY_STATE) {
			isAbleToShoot = true;
		}
	}

	public void EnableSauces () {
		reticleRend.enabled = false;
		cardboardSauceRend.enabled = true;
		isAbleToShoot = true;
		sauceManagerRef.gameObject.SetActive (true);
	}

	public void DisableSauces () {
		cardboardSauceRend.enabled = false;
		isAbleToShoot = false;  // not able to shoot yet
		sauceManagerRef.gameObject.SetActive (false);
	}

	public void Shoot () {
		if (isAbleToShoot && !hasShot) {
			// The prefab index comes from the sauce manager's current sauce, so sauceBalls needs
			// one entry for each sauce it can report.
			GameObject sauceballtemp = Instantiate(sauceBalls[sauceManagerRef.getCurrentSauce()], 
				aimCardboard.transform.position, 
				Quaternion.identity);
			Rigidbody rgdbodyTemp = sauceballtemp.GetComponent<Rigidbody> ();
			// Prefabs without a Rigidbody are still spawned and still play the sound, but they get
			// no velocity.
			if (rgdbodyTemp != null) {
				rgdbodyTemp.velocity = aimCardboard.transform.forward * speed;
			}
			sounds.PlaySquirtSound ();
			hasShot = true;

		} else if (!isAbleToShoot) {  // if the Recticle not showing / sauce doesnt exist
			sauceReticlePointer.ChangeSauce ();
		}
	}
}
