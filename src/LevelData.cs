using UnityEngine;


/// <summary>
/// Holds a level number, a prossess value and an isFinshed flag.
/// </summary>
public class LevelData
{
    public int level;
    public int prossess;
    public bool isFinshed;

}
