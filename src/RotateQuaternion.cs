using UnityEngine;

public class RotateQuaternion : MonoBehaviour
{
    public float x;
    public float y;
    public float z;
    public Vector3 dir = Vector3.forward;
    // Use this for initialization
    void Start()
    {
        // The Euler rotation is applied once at start; later changes to x, y or z have no effect.
        dir = Quaternion.Euler(x, y, z) * dir;
    }

    // Update is called once per frame
    void Update()
    {
        // Translate moves in local space, so dir is relative to the object's own rotation, at five
        // units per second.
        transform.Translate(dir * Time.deltaTime * 5);
    }
}
