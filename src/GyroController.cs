/*
 * Sets this object's local rotation from the XR head pose every frame, after Start turns XR off
 * and asks to load the cardboard device by name.
 */
using UnityEngine;
using UnityEngine.XR;

public class GyroController : MonoBehaviour
{
    void Start()
    {
        XRSettings.enabled = false;
        XRSettings.LoadDeviceByName("cardboard");
    }

    void Update()
    {
        transform.localRotation = InputTracking.GetLocalRotation(XRNode.Head);
    }

    /// <summary>
    /// Rotates by the given rate times frame time, then zeroes the z Euler angle so no roll
    /// remains.
    /// </summary>
    void RotateView(Vector3 rotation)
    {
        transform.Rotate(rotation * Time.deltaTime);
        Vector3 rotatedEulerAngles = transform.localEulerAngles;
        transform.localRotation = Quaternion.Euler(rotatedEulerAngles.x, rotatedEulerAngles.y, 0f);
    }
}
