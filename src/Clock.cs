/*
 * Runs the level countdown while the game is in play: it turns the needle one full circle over the
 * level length, sounds the buzzer when time is up and grades by elapsed time. SetTime must run
 * first to set the length and reset the face.
 */
using UnityEngine;
using UnityEngine.UI;

public class Clock : MonoBehaviour {

	public Text timeInterval1Text;
	public Text timeInterval2Text;
	public Text timeInterval3Text;
	public Text timeInterval4Text;

	public GameManager gameManagerRef;
	public Sounds sounds;

	public Transform needleTransform;

	private int levelTimeLength;
	private int intervals;
	private float timePassed;

	void Start () { }

	// Update is called once per frame
	void Update () {
		if (gameManagerRef.GetCurrentState () == GameManager.PLAY_STATE) {
			timePassed += Time.deltaTime;
			if (timePassed >= levelTimeLength) {
				sounds.PlayBuzzerSound ();
				gameManagerRef.TimesUp ();
			}
			UpdateClock ();
		}
	}

	void UpdateClock () {
		if (gameManagerRef.GetCurrentState () == GameManager.PLAY_STATE) {
			// Example: 30 seconds into a 60 second level the needle sits at -180 degrees, half a
			// turn.
			needleTransform.rotation = Quaternion.Euler (0, 0, -(timePassed / levelTimeLength) * 360);
		} else {
			needleTransform.rotation = Quaternion.Euler (0, 0, 0);
		}
	}

	public float GetTimePassed () {
		return timePassed;
	}

	public int CalculateScore () {
		// the score depends on the portion of the total time that has passed

		if (timePassed <= 0.65f * levelTimeLength) {
			return 3;
		} else if (timePassed <= 0.85f * levelTimeLength) {
			return 2;
		}
		return 1;
	}

	// set levelTimeLength and reset the clock
	public void SetTime (int gameTime) {
		timePassed = 0;
		levelTimeLength = gameTime;
		needleTransform.rotation = Quaternion.Euler (0, 0, 0);
		// Integer division: a 30 second level gives intervals of 7, so the labels read 30, 9, 16
		// and 23.
		intervals = levelTimeLength / 4;  // 1/4 of total time
		timeInterval1Text.text = levelTimeLength.ToString ();
		timeInterval2Text.text = (levelTimeLength - intervals * 3).ToString ();
		timeInterval3Text.text = (levelTimeLength - intervals * 2).ToString ();
		timeInterval4Text.text = (levelTimeLength - intervals).ToString ();
	}
}
