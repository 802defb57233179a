using UnityEngine;

public class TestTransFormPoints : MonoBehaviour
{
    public Transform parent;
    public Transform child;
    public Vector3 transformPoint;
    public Transform ball;
    // Use this for initialization
    void Start()
    {
        print("子物体的本地坐标: " + child.localPosition);
        print("子物体的世界坐标: " + child.position);
        print("本地转世界: " + parent.transform.TransformPoint(child.localPosition));
    }

    // Update is called once per frame
    void Update()
    {
        transformPoint = parent.transform.TransformPoint(child.localPosition);
        // Flattening to y = 0 spawns balls on the ground plane regardless of the child's height.
        transformPoint.y = 0;
        if (Input.GetMouseButtonDown(0))
        {
            GameObject go = Instantiate(ball.gameObject);
            go.transform.position = transformPoint;
            // The parent-to-child direction is already in world space; it is scaled to a speed of 5.
            go.AddComponent<Rigidbody>().velocity = (child.position - parent.position).normalized * 5;
            go.GetComponent<Rigidbody>().useGravity = false;
            // As a trigger the spawned ball passes through colliders instead of bouncing.
            go.GetComponent<Collider>().isTrigger = true;
        }
    }
}
