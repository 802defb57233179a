/*
 * Orbits a camera around the model pivot: Down turns vertical drag into a clamped pitch target,
 * and OnFixedUpdate eases the actual rotation, pivot position and distance toward their targets
 * and then places the camera behind the pivot. The host must call OnAwake, then OnStart, then
 * OnFixedUpdate each physics step, because OnStart reads model and the camera's current rotation.
 */
using UnityEngine;
using System;

[System.Serializable]
public class FreeCamera
{
    public float rotateSpeed = 30.0f;
    public float rotateLerp = 8.0f;
    public float moveSpeed = 1.0f;
    public float moveLerp = 10.0f;
    public float zoomLerp = 1000f;
    /// <summary>
    /// 镜头位置 
    /// </summary>
    public Transform model;
    [SerializeField]
    public float min_angle_y = 45f;
    [SerializeField]
    public float max_angle_y = 89f;
    Vector3 position;
    Vector3 targetPosition;
    Quaternion rotation;
    Quaternion targetRotation;
    float distance;
    //缩放
    public float targetDistance;

    public Camera cam;

    public void OnAwake()
    {
        if (model == null)
        {
            model = GameObject.Find("Plan").GetComponent<Transform>();
        }
    }

    public void OnStart()
    {
        rotation = cam.transform.rotation;
        targetRotation = cam.transform.rotation;

        targetPosition = model.position;
        position = model.position;
    }

    public void Down(float dy)
    {

        dy *= rotateSpeed;
        if (Mathf.Abs(dy) > 0)
        {
            Vector3 eulerAnglesOffset = cam.transform.rotation.eulerAngles;
            // Maps pitch from 0..360 to -180..180 so an upward tilt stays negative: 350 becomes
            // Repeat(530, 360) - 180 = -10.
            eulerAnglesOffset.x = Mathf.Repeat((eulerAnglesOffset.x + 180), 360) - 180;
            eulerAnglesOffset.x -= dy;
            eulerAnglesOffset.x = ClampAngle(eulerAnglesOffset.x, min_angle_y, max_angle_y);
            targetRotation.eulerAngles = new Vector3(eulerAnglesOffset.x, eulerAnglesOffset.y, 0);
        }
    }

    public void OnFixedUpdate()
    {
        // Inside FixedUpdate Time.deltaTime is the fixed step; with 0.02 and zoomLerp 1000 the
        // factor is 20, which Lerp clamps to 1, so distance snaps to targetDistance.
        rotation = Quaternion.Slerp(rotation, targetRotation, Time.deltaTime * rotateLerp);
        position = Vector3.Lerp(position, targetPosition, Time.deltaTime * moveLerp);
        distance = Mathf.Lerp(distance, targetDistance, Time.deltaTime * zoomLerp);
        cam.transform.rotation = rotation;
        // Puts the camera distance units back along its own view direction from the pivot.
        cam.transform.position = position - rotation * new Vector3(0, 0, distance);
    }

    float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360f)
        {
            angle += 360f;
        }
        if (angle > 360f)
        {
            angle -= 360f;
        }
        return Mathf.Clamp(angle, min, max);
    }
}
