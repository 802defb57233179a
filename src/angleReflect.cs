/*
 * Bounces a rigidbody at a constant speed. Start sets its velocity from force times speed, and
 * each collision mirrors the stored force about the first contact normal and resets the velocity
 * to that direction at speed. The inspector fields show the live velocity, the contact normal and
 * the reflected vector, and Space reapplies the last reflected vector.
 */
using UnityEngine;

public class angleReflect : MonoBehaviour
{
    [Header("实时输出移动向量")]
    public Vector3 debugNormal;

    [Header("首次施加的力的方向")]
    public Vector3 force;

    [Header("速度")]
    public float speed;

    [Header("碰撞点")]
    public Vector3 pzPoint;

    [Header("反射向量")]
    public Vector3 reflectPoint;

    public Rigidbody rb;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();

        // force is not normalized here, so a force of (2,0,0) with speed 3 starts at 6 units per
        // second, while after any bounce the magnitude is exactly speed.
        rb.velocity = force * speed;

    }

    // Update is called once per frame
    void Update()
    {
        debugNormal = rb.velocity;
        
        if (Input.GetKeyDown(KeyCode.Space))
        {
            rb.velocity = reflectPoint * speed;
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        pzPoint = collision.GetContact(0).normal;
        // Reflect keeps the length of force and flips its part along the normal: force (1,0,-1)
        // against a normal of (0,0,1) becomes (1,0,1).
        reflectPoint = Vector3.Reflect(force, pzPoint);
        force = reflectPoint;
        rb.velocity = reflectPoint.normalized * speed;
    }

    void Co(Collision collision)
    {
        if (collision.gameObject.name.Equals("1"))
        {
            //碰撞法线
            pzPoint = collision.GetContact(0).normal;
            //实现反弹
            rb.velocity = pzPoint.normalized * speed;
        }else if(collision.gameObject.name.Equals("2"))
        {
            //碰撞法线
            pzPoint = collision.GetContact(0).normal;

            //反射向量
            reflectPoint = Vector3.Reflect(rb.velocity, pzPoint.normalized);

            //实现反弹 不是向量相加
            rb.velocity = reflectPoint.normalized * speed;
        }
        else if (collision.gameObject.name.Equals("3"))
        {
            //碰撞法线
            pzPoint = collision.GetContact(0).normal;

            //反射向量
            reflectPoint = Vector3.Reflect(rb.velocity, pzPoint.normalized);

            //实现反弹 不是向量相加
            rb.velocity = reflectPoint.normalized * speed;
        }
        else if (collision.gameObject.name.Equals("4"))
        {
            //碰撞法线
            pzPoint = collision.GetContact(0).normal;
            //实现反弹
            rb.velocity = pzPoint.normalized * speed;
        }

    }
}
