/*
 * Orbits a camera around a target. Update turns scroll and vertical input into a zoom distance
 * clamped to minZoom..maxZoom, and turns horizontal input into a yaw angle. LateUpdate then places
 * the camera from these values after the target has moved.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public Transform target;
    public Vector3 offset; 
    public float pitch= 2f;
    public float zoomSpeed = 4f;
    public float keyZoom = 0.5f;
    public float minZoom = 5f;
    public float maxZoom = 15f;

    public float yawSpeed = 100f;

    private float currentZoom = 10f;
    private float currentYaw = 0f;


    private void Update()
    {
        currentZoom -= Input.GetAxis("Mouse ScrollWheel") * zoomSpeed;
        currentZoom -= Input.GetAxis("Vertical") * keyZoom;
        currentZoom = Mathf.Clamp(currentZoom, minZoom, maxZoom);

        currentYaw -= Input.GetAxis("Horizontal") * yawSpeed * Time.deltaTime;


    }



    
    private void LateUpdate()
    {
        // The position is rebuilt every frame, so the yaw below acts as an absolute angle rather
        // than a growing spin. For example, offset (0,-1,1) at zoom 10 gives target plus
        // (0,10,-10).
        transform.position = target.position - offset * currentZoom;
        transform.LookAt(target.position + Vector3.up * pitch);

        transform.RotateAround(target.position, Vector3.up, currentYaw);
    }
    
}
