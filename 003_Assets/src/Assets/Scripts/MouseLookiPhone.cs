/*
 * Rotates its own transform from stick input instead of mouse axes. SetInput stores scaled input,
 * and each CustomUpdate call adds it to accumulated yaw and pitch, clamps them, and applies them
 * on top of the rotation captured in Start. Nothing here runs per frame, so a caller must feed
 * SetInput and call CustomUpdate.
 */
using UnityEngine;


[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLookiPhone : MonoBehaviour {

    public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
    public RotationAxes axes = RotationAxes.MouseXAndY;

    public float sensitivityX = 15F;
    public float sensitivityY = 15F;

    public float minimumX = -360F;
    public float maximumX = 360F;

    public float minimumY = -60F;
    public float maximumY = 60F;

    float rotationX = 0F;
    float rotationY = 0F;
    float inputX, inputY;

    /// <summary>
    /// Starting local rotation; every update rebuilds the rotation from this base plus the
    /// accumulated angles, so errors do not build up across frames.
    /// </summary>
    Quaternion originalRotation;
    public void CustomUpdate()
    {
        if (axes == RotationAxes.MouseXAndY)
        {
            rotationX += inputX * sensitivityX;
            rotationY += inputY * sensitivityY;
            rotationX = ClampAngle(rotationX, minimumX, maximumX);
            rotationY = ClampAngle(rotationY, minimumY, maximumY);

            Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
            Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, Vector3.left);

            // Yaw about world-up is applied before pitch about left, so pitch tilts around the
            // already-turned axis.
            transform.localRotation = originalRotation * xQuaternion * yQuaternion;
        }
        else if (axes == RotationAxes.MouseX)
        {
            rotationX += inputX * sensitivityX;
            rotationX = ClampAngle(rotationX, minimumX, maximumX);
            Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);

            transform.localRotation = originalRotation * xQuaternion;
        }
        else
        {
            rotationY += inputY * sensitivityY;
            rotationY = ClampAngle(rotationY, minimumY, maximumY);
            Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, Vector3.left);

            transform.localRotation = originalRotation * yQuaternion;
        }
    }

    void Start ()
    {
	    originalRotation = transform.localRotation;
    }

    /// <summary>
    /// Wraps one full turn when the angle is past ±360 degrees, then clamps; 370 with limits
    /// -360..360 becomes 10, while 75 with limits -60..60 becomes 60.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }

    public void SetInput(Vector2 rightStickInput)
    {
        // Scales the input by 0.1, so a stick value of (50, 0) gives inputX 5, which adds 5 × 15 =
        // 75 degrees of yaw per CustomUpdate call.
        inputX = (float)(rightStickInput.x * 0.1f);
        inputY = (float)(rightStickInput.y * 0.1f);
    }

}
