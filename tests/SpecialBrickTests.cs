/*
 * Tests for levels 2 and 3's special bricks, addressed by [row, col] in InitBall.all_Item. Bricks
 * are broken or hit directly, and the test then checks neighbours with InPlay, HP or item type.
 * Tests that need turn effects (melting, iron toggling, added balls) play full turns. Box lists on
 * InitBall track how many boxes are left.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The special bricks of levels 2 and 3. A brick is broken as a ball's last hit breaks it
/// (its HP set to 0), and a crash effect is set off as a ball hitting it does.</summary>
public class SpecialBrickTests : LevelTest
{
    void Break(int row, int col) => Brick(row, col).HP = 0;
    bool InPlay(int row, int col) => Brick(row, col).isPartInGmae;
    /// <summary>
    /// The first ball in the list serves as the ball that hits the bricks.
    /// </summary>
    ShootPellet Ball => Game.ball_List[0];

    [Fact]
    public void ADiamondBrickGivesADiamond()
    {
        StartLevel(2);
        Break(13, 11);
        // The level's diamond counter starts at 0, so one diamond brick shows 1.
        Assert.Equal("1", Shown("diamondTextCount"));
    }

    [Fact]
    public void AddBallBricksAddTheirBallsAtTheEndOfTheTurn()
    {
        StartLevel(2);
        Break(16, 5);
        Break(16, 9);
        // The list still holds 15 balls when the bricks break. The counter shows 20 only after the
        // turn ends.
        Assert.Equal(15, Game.ball_List.Count);
        Turn("tap 0 -3", collect: true);
        Assert.Equal("x20", Shown("txt_ball_Count"));
    }

    [Fact]
    public void LaserBricksClearTheirRowTheirColumnOrBoth()
    {
        StartLevel(2);
        Break(13, 3);
        // Row 13's laser clears all 12 columns. (14,1), in the row below, survives.
        Assert.All(Enumerable.Range(0, 12), c => Assert.False(InPlay(13, c)));
        Assert.False(InPlay(14, 9));
        Assert.True(InPlay(14, 1));
        Break(14, 4);
        // The row-and-column laser at (14,4) clears columns 1–11 of row 14. The iron brick at
        // column 0 and the brick at (17,0) stay.
        Assert.All(Enumerable.Range(1, 11), c => Assert.False(InPlay(14, c)));
        Assert.True(InPlay(14, 0), "a closed iron brick takes no damage");
        Assert.True(InPlay(17, 0));
    }

    [Fact]
    public void TheRoundBombBlastsTheEightCellsAroundItAfterAMoment()
    {
        StartLevel(2);
        // The level is restarted first; after that, littleBomb_List holds exactly one bomb.
        Run("click stopBtn", "click PausePanel/btn_Restart", "click PausePanel/RestartPanel/btn_Confirm", "wait 2");
        Assert.Single(InitBall.littleBomb_List);
        Break(13, 5);
        // The blast is delayed: a neighbour is still there right after the break and gone 0.4 s
        // later. (13,2), two columns off, survives.
        Assert.True(InPlay(13, 6));
        Run("wait 0.4");
        Assert.All(new[] { (12, 4), (12, 6), (13, 4), (13, 6), (14, 5), (14, 6) }, cell => Assert.False(InPlay(cell.Item1, cell.Item2)));
        Assert.True(InPlay(13, 2));
    }

    [Fact]
    public void FrostBricksSendMissilesThatFreezeBoxes()
    {
        StartLevel(2);
        Break(13, 1);
        Break(14, 2);
        Run("wait 4.5");
        // The check relies on every frozen kind sorting at or after iceAllBrick in ItemType.
        Assert.Contains(InitBall.box_List, b => b.GetComponent<Item>().monster.itemType >= ItemType.iceAllBrick);
    }

    [Fact]
    public void BombBricksSendRocketsThatBreakBoxes()
    {
        StartLevel(2);
        int boxes = InitBall.box_List.Count;
        Break(13, 7);
        Break(14, 8);
        // Broken bricks leave box_List at once, so two breaks lower the count by exactly 2. The
        // rockets then take it lower within 4.5 s.
        Assert.Equal(boxes - 2, InitBall.box_List.Count);
        Run("wait 4.5");
        Assert.True(InitBall.box_List.Count < boxes - 2, "no rocket broke a box");
    }

    [Fact]
    public void TheClearAllBrickClearsTheBoardButNotTheRowsToCome()
    {
        StartLevel(3);
        Break(14, 11);
        Run("wait 2");
        // Every box that is left has row ≤ 12 and is inactive, so the clear spares the rows still
        // to come and the level isn't won.
        Assert.All(InitBall.box_List, b => Assert.True(b.GetComponent<Item>().m_row <= 12 && !b.activeSelf));
        Assert.NotEmpty(InitBall.box_List);
        Assert.False(Game.gameWon);
    }

    [Fact]
    public void TheLastBrickBrokenDuringATurnWinsAtOnce()
    {
        StartLevel(1);
        Turn("tap 0 -3", collect: true);
        Turn("tap 0 -3", collect: true);
        Item last = InitBall.box_List[0].GetComponent<Item>();
        // All but the first box break mid-turn. Winning waits for the last one, and when it comes
        // it wins during the turn, without endOfTurn.
        foreach (var box in InitBall.box_List.Skip(1).ToArray()) box.GetComponent<Item>().HP = 0;
        Run("tap 1.4 -3.5", "wait 0.1");
        Assert.False(Game.gameWon);
        last.HP = 0;
        Run("wait 0.1");
        Assert.True(Game.gameWon);
        Assert.False(Game.endOfTurn);
    }

    [Fact]
    public void LineBricksHurtTheirRowTheirColumnOrBoth()
    {
        StartLevel(3);
        Brick(15, 1).CollideFlashFunc(Ball.gameObject);
        // The row brick at (15,1) removes its row neighbours but leaves (14,0).
        Assert.Equal((false, false, true), (InPlay(15, 0), InPlay(15, 2), InPlay(14, 0)));
        Brick(15, 3).CollideFlashFunc(Ball.gameObject);
        // The column brick at (15,3) removes (14,3) and leaves (13,3) at 1 HP.
        Assert.Equal((1, false), (Brick(13, 3).HP, InPlay(14, 3)));
        Brick(15, 5).CollideFlashFunc(Ball.gameObject);
        // The brick at (15,5) hits both its row and its column.
        Assert.Equal((1, false, false), (Brick(13, 5).HP, InPlay(14, 5), InPlay(15, 6)));
    }

    [Fact]
    public void DisorderOrderAndDevourBricksRedirectOrSwallowTheBall()
    {
        StartLevel(3);
        Brick(15, 7).CollideFlashFunc(Ball.gameObject);
        float angle = Vector3.Angle(Ball.tst_Dir, Vector3.forward);
        // The disorder brick turns the ball 30–59° off forward, with 0.1° of slack.
        Assert.InRange(angle, 29.9f, 59.1f);

        Item tower = Brick(15, 9);
        tower.CollideFlashFunc(Ball.gameObject);
        // The tower moves the ball to its firePos x and keeps the direction unit length.
        Assert.Equal(tower.transform.Find("8_sprotate/8_Mesh/firePos").position.x, Ball.transform.position.x, 3);
        Assert.Equal(1, Ball.tst_Dir.magnitude, 3);

        Run("tap 0 -3");
        // Once the ball is flying, the devour brick sends it back to ori_Pos, leaves currentCount
        // at 1 and shows its third child.
        Ball.transform.position = new Vector3(0, 0, -3);
        Brick(15, 11).CollideFlashFunc(Ball.gameObject);
        Assert.Equal((Game.ori_Pos.position, 1), (Ball.transform.position, Game.currentCount));
        Assert.True(Brick(15, 11).transform.GetChild(2).gameObject.activeSelf);
    }

    [Fact]
    public void AFlashBrickHitsOtherBoxesOnEveryHit()
    {
        StartLevel(2);
        // Sums HP over boxMaxHp_List. One flash hit must lower the total by at least 2.
        int Hp() => InitBall.boxMaxHp_List.Sum(b => b.GetComponent<Item>().HP);
        int before = Hp();
        Brick(14, 6).BoutBrickFunc();
        Assert.True(Hp() <= before - 2, "no other box was hit");
    }

    [Fact]
    public void IronBricksOpenAndCloseAndIceMeltsEachTurn()
    {
        StartLevel(2);
        Item closed = Brick(14, 0), open = Brick(14, 10);
        Turn("tap 0.5 -3", collect: true);
        // Iron bricks toggle each turn: the closed one opens, the open one closes, and the first
        // closes again a turn later.
        Assert.Equal((ItemType.ironOpenBox, ItemType.ironCloseBox), (closed.monster.itemType, open.monster.itemType));
        Turn("tap 0.5 -3", collect: true);
        Assert.Equal(ItemType.ironCloseBox, closed.monster.itemType);

        StartLevel(2);
        Item iron = Brick(14, 0);
        iron.hp = 1;
        // Hides the neighbour so that only the iron brick is on the ball's path.
        Brick(14, 1).gameObject.SetActive(false);
        Run("tap 0 -3", "wait 0.1");
        // The ball passes just right of the brick: only its left edge ray touches the brick's face.
        Ball.transform.position = iron.transform.position + new Vector3(0.16f, 0, -0.17f);
        (Ball.tst_Dir, Ball.speed, Ball.colliderCount) = (Vector3.forward, 1, 2);
        Run("wait 0.02");
        // After one short step the ball reflects straight back, with z = -1.
        Assert.Equal(-1, Ball.tst_Dir.z, 3);

        StartLevel(3);
        Item ice = Brick(14, 0);
        var melting = Enumerable.Range(0, 3).Select(turn =>
        {
            Turn("tap 0.5 -3", collect: true);
            return ice.monster.itemType;
        }).ToArray();
        // Ice melts one stage per turn: half, then tiny, then a plain box.
        Assert.Equal(new[] { ItemType.iceHalfBrick, ItemType.iceTinyBrick, ItemType.box }, melting);
    }
}
