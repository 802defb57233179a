using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Groups a max level, a diamond count and per-level LevelData records.
/// </summary>
public class GameData
{
    public int maxLevel;
    public int diamondCount;
    public List<LevelData> levelData = new List<LevelData>();

}
