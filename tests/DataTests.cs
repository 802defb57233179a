/*
 * Checks the shipped data tables. The menu and game readers must each produce tables with more
 * than three rows. Every level folder must yield a UtilPath.row by UtilPath.col map whose nonzero
 * cells name a known monster with positive hp, and each level must have a positive three-star
 * score.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DataTests : EngineTest
{
    [Fact]
    public void TheUiTablesLoadThroughBothReaders()
    {
        LoadUIData menu = new GameObject("LoadUIData").AddComponent<LoadUIData>();
        MainGameLoadData game = new GameObject("MainGameLoadData").AddComponent<MainGameLoadData>();
        Assert.Empty(Host.Exceptions);
        foreach (string[,] table in new[] { menu.diamondArray, menu.energyArray, menu.propArray, menu.ballskinArray,
                     game.propIntroduce, game.levelPropArray })
            Assert.True(table.GetLength(0) > 3);
        // DaliyPanelCon fills exactly seven check-in items from the data rows.
        Assert.Equal(3 + 7, menu.daliyArray.GetLength(0));
    }

    [Fact]
    public void EveryShippedLevelMapsOnlyKnownMonstersAndHasAThreeStarScore()
    {
        // The number of folders under Resources/Level sets how many levels are checked, and the
        // levels are taken to be numbered 1 to that count.
        int levels = Directory.GetDirectories(Path.Combine(AppContext.BaseDirectory, "Resources", "Level")).Length;
        var score = new LevelMaxScore();
        score.OnStart();
        for (int level = 1; level <= levels; level++)
        {
            var data = new InitLevelData(level);
            data.OnStart();
            Assert.Equal((UtilPath.row, UtilPath.col), (data.mapArray.GetLength(0), data.mapArray.GetLength(1)));
            for (int r = 0; r < UtilPath.row; r++)
                for (int c = 0; c < UtilPath.col; c++)
                {
                    // int.Parse throws on a cell that is not a number, so a malformed map fails
                    // here rather than at the assertion.
                    int id = int.Parse(data.mapArray[r, c]);
                    Assert.True(id == 0 || data.monster_Dic.ContainsKey(id), $"level {level} cell {r},{c}: no monster {id}");
                    Assert.True(id == 0 || int.Parse(data.hpArray[r, c]) > 0, $"level {level} cell {r},{c}: no hp");
                }
            // Level n's score is read from row n + 2, so level 1 reads row 3. This is the same
            // three-row offset that the 3 + 7 count of the check-in table allows for.
            Assert.True(int.Parse(score.levelScoreArray[level + 2, 1]) > 0);
        }
        // Bricks turn into other kinds by id: ice and iron each turn, frost missiles into 46 to 48.
        var monsters = new InitLevelData(1);
        monsters.ReadGeneralExcel(UtilPath.BALLGENERALTABLE);
        // Skip(1) leaves out the enum's first value. Every other ItemType must be the itemType of
        // the monster whose id equals its numeric value.
        Assert.All(Enum.GetValues<ItemType>().Skip(1), t => Assert.Equal(t, monsters.monster_Dic[(int)t].itemType));
    }
}
