/*
 * Turns the camera either by touch drags or by head tracking, and passes taps on to
 * ControlInput.Shoot. Start reads the saved control mode once; Update then either copies the
 * tracked head rotation or adds up drag angles in CheckDrag and rebuilds the rotation from them.
 */
using UnityEngine;
using UnityEngine.XR;

// this script control the cameras rotation and controlInput script shoot sauce by updown of touch

public class CameraController : MonoBehaviour {
	public ControlInput controlInput;

	private const float DRAG_RATE = 0.2f;
	private float dragYawDegrees = 0;
	private float dragPitchDegrees = 0;
    private bool isGyro;

	void Awake() {
		// use multiple touches to control the camera while aiming and shooting sauce
		Input.multiTouchEnabled = true;
	}

    void Start() {
        // Any other saved mode selects touch dragging.
        if (PlayerPrefs.GetString("ControlMode").Equals("Gyro")) {
            isGyro = true;
            XRSettings.enabled = false;
            XRSettings.LoadDeviceByName("cardboard");
        } else {
            isGyro = false;
        }
    }

    void Update() {
        if (isGyro) {
            transform.localRotation = InputTracking.GetLocalRotation(XRNode.Head);
            // Only a single new touch shoots in this mode; with two or more fingers down no shot
            // is fired.
            if (Input.touchCount == 1) {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began) {
                    controlInput.Shoot();
                }
            }
        } else {
            CheckDrag();
            // Example: a drag of 10 pixels to the right lowers dragYawDegrees by 2, which gives a
            // yaw of +2 degrees here.
            transform.localRotation = Quaternion.Euler(-dragPitchDegrees, -dragYawDegrees, 0);
        }
	}

	private void CheckDrag ()
    {
        if (Input.touchCount < 1) { return; } // no touch condition

        // if Input has any touch 
        Touch[] touches = Input.touches;

        for(int i = 0; i < Input.touchCount; i++) {
            // dragging on the left half of the screen rotates the camera
            if (touches [i].phase == TouchPhase.Moved) {
                // A touch exactly at half the screen width neither turns the camera nor shoots.
                if (touches [i].position.x < Screen.width / 2) {
                    dragYawDegrees -= touches [i].deltaPosition.x * DRAG_RATE;
                    dragPitchDegrees += touches [i].deltaPosition.y * DRAG_RATE;
                }
            }

            // tapping on the right half of the screen shoots sauce
            if (touches [i].phase == TouchPhase.Began) {
                if (touches [i].position.x > Screen.width / 2) {
                    controlInput.Shoot();
                }
            }
        }
    }
}
