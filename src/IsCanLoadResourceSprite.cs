using UnityEngine;

public class IsCanLoadResourceSprite : MonoBehaviour
{
    public const string path = "sprites";
    // Start is called before the first frame update
    void Start()
    {
        // Loads every sprite under a Resources "sprites" folder and logs the count and the names.
        Sprite[] spriteA = Resources.LoadAll<Sprite>(path);
        Debug.Log(spriteA.Length);

        for (int i = 0; i <spriteA.Length; i++)
        {
            Debug.Log(spriteA[i].name);
        }
    }

}
