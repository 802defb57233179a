/*
 * Each frame, moves the object along force at speed units per second and raycasts over the step
 * just taken. On a hit, force is mirrored about the surface normal and one more step is taken in
 * the new direction.
 */
using UnityEngine;

public class UpdateReflect : MonoBehaviour
{

    private Vector3 oldPos;
    public LayerMask layer;
    RaycastHit Hit;

    [Header("首次施加的力的方向")]
    public Vector3 force;

    public Rigidbody rb;
    public float speed;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        test();
    }

    void FixedUpdate()
    {
      
    }

    void test()
    {
        Vector3 before = transform.position;

        transform.Translate(force.normalized * speed * Time.deltaTime);
        float distance = (transform.position - before).magnitude;
        // Translate works in local space, so the ray direction comes from the real world-space
        // displacement rather than from force.
        Vector3 rayDir = transform.position - before;
        RaycastHit hitInfo;
        if (Physics.Raycast(before, rayDir, out hitInfo, distance))
        {
            force = Vector3.Reflect(force, hitInfo.normal);
            transform.Translate(force.normalized * speed * Time.deltaTime);
        }
    }
}
