using UnityEngine;

/// <summary>
/// Holds no behaviour; attaching it only marks the object.
/// </summary>
public class AddBallAni : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

}
