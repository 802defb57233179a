/*
 * Left click launches the rigidbody along v at speed. Each collision then reflects v about the
 * first contact normal and relaunches the body at that same speed.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class BounceTest : MonoBehaviour
{
    public Rigidbody ri;
    public Vector3 v;
    public Transform start;
    public Transform end;
    public float speed;
    // Use this for initialization
    void Start()
    {
	    //获得刚体
        ri = gameObject.GetComponent<Rigidbody>();
        // With gravity off, only the launch and the bounce handler set the velocity.
        ri.useGravity = false;
        Debug.Log(3);

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {

	        //沿初始方向施加一个速度，用来测试碰撞镜面后反弹的角度
            ri.velocity = v.normalized * speed;
        }
    }

	//当弹珠碰撞到镜面时，计算角度碰撞偏向
    public void OnCollisionEnter(Collision collision)
    {
        
        //获得碰撞法线
        Vector3 normal = collision.GetContact(0).normal;
        //获得向量反射方向
        v = Vector3.Reflect(v, normal);
        //施加一个向量速度
        ri.velocity = v.normalized * speed;     
    }

}
