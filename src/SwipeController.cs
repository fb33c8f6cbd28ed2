/*
 * Turns single-finger touch drags into accumulated yaw and pitch, which Update rebuilds into this
 * object's local rotation each frame with no roll.
 */
using UnityEngine;

public class SwipeController : MonoBehaviour
{
    const float DRAG_RATE = 0.2f;
    float dragYawDegrees = 0;
    float dragPitchDegrees = 0;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        CheckDrag();

        transform.localRotation = Quaternion.Euler(-dragPitchDegrees, -dragYawDegrees, 0f);
    }

    void CheckDrag()
    {
        if (Input.touchCount != 1)
        {
            return;
        }

        Touch touch = Input.GetTouch(0);

        if (touch.phase != TouchPhase.Moved)
        {
            return;
        }

        // A 10-pixel move to the right lowers yaw by 2, which the negation in Update turns into +2
        // degrees about y.
        dragYawDegrees -= touch.deltaPosition.x * DRAG_RATE;
        dragPitchDegrees += touch.deltaPosition.y * DRAG_RATE;

    }
}
