/*
 * Each frame draws three red debug rays ten units long from the object: one along its local right
 * axis and two along that axis turned -5 and -175 degrees about world Y. A static helper tests
 * whether two vectors are parallel.
 */
using UnityEngine;

public class PingXing : MonoBehaviour
{
    public GameObject target;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Debug.DrawRay(transform.position, transform.right * 10f, Color.red);
        Debug.DrawRay(transform.position, Quaternion.Euler(0f, -5f, 0f) * transform.right * 10f, Color.red);
        Debug.DrawRay(transform.position, Quaternion.Euler(0f, -175f, 0f) * transform.right * 10f, Color.red);
    }

    public static bool IsParallel(Vector3 lhs, Vector3 rhs)
    {
        // Normalizing makes the dot product the cosine of the angle, so only same or opposite
        // directions give 1; a zero vector normalizes to zero and returns false.
        if (Mathf.Abs(Vector3.Dot(lhs.normalized, rhs.normalized)) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void DebugRay(Transform target)
    {
        Debug.DrawRay(target.position, target.right * 10f, Color.red);
        Debug.DrawRay(target.position, Quaternion.Euler(0f, -5f, 0f) * target.right * 10f, Color.red);
        Debug.DrawRay(target.position, Quaternion.Euler(0f, -175f, 0f) * target.right * 10f, Color.red);
    }
}
