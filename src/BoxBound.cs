using UnityEngine;

public class BoxBound : MonoBehaviour {

    public Collider boxCollider;
    /// <summary>
    /// Updated every frame: true while this object's pivot lies inside the collider's world-space
    /// axis-aligned box.
    /// </summary>
    public bool contains;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        //检查出该点在包围盒中的位置
        contains = boxCollider.bounds.Contains(transform.position);
	
	}

}
