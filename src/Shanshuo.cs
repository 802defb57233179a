using UnityEngine;
public class Shanshuo : MonoBehaviour
{
    public GameObject Box;
    public FlickerBox flickBox;

    public void Awake()
    {
    
    
    }
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Only starts recovery while the box reports it has changed colour, so clicks otherwise do
        // nothing.
        if (Input.GetMouseButtonDown(0)&&flickBox.ischange)
        {
            StartCoroutine(flickBox.RecoverOriColor());
        }
    }
}
