/*
 * Shared string keys for table names, column names and a models folder, plus fixed row and column
 * counts. The two monster constants hold the same string.
 */
using UnityEngine;

public class UtilPath {
    public const int row = 30;
    public const int col = 12;
    public const string BALLGENERALTABLE = "BallGeneral";
    public const string BALLGENERALTABLEmonster = "monster";
    public const string LEVELTABLE1 = "Level1";
    public const string LEVELTABLE1monster = "monster";
    public const string LEVELTABLE1hp = "hp";
    public const string LEVELTABLE1buff = "buff";

    public const string MODELSPATH = "Models";
}
