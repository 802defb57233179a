/*
 * Keeps the shared grid InitBall.instance.all_Item up to date for items that cover more than one
 * cell, and passes drop state from an item to its neighbours. The Add methods take the anchor cell
 * from Item.m_row and m_col and write the same GameObject into the other cells the item covers, so
 * every covered cell refers to one object. The Judge methods look at neighbouring cells. A
 * neighbour that is in play and dropping either becomes an obstacle, when the source item is one,
 * or takes the source's dropGrid. The Add methods do no bounds checks, so the covered cells must
 * lie inside all_Item.
 */
using UnityEngine;

public class JudgeCanIsDrop : MonoBehaviour
{
    /// <summary>
    /// A 1×2 item fills the cell to the right of its anchor; anchor (4,2) also writes (4,3).
    /// </summary>
    public void Addrow1col2lPos(GameObject go)
    {
        int row = go.GetComponent<Item>().m_row;
        int col = go.GetComponent<Item>().m_col;
        InitBall.instance.all_Item[row, col + 1] = go;
    }
    /// <summary>
    /// A 2×2 item fills the cells to the right, below and below-right of its anchor, so anchor
    /// (4,2) writes (4,3), (5,2) and (5,3). The anchor cell itself is left as it is.
    /// </summary>
    public void Addrow2col2Pos(GameObject go)
    {
        int row = go.GetComponent<Item>().m_row;
        int col = go.GetComponent<Item>().m_col;
        InitBall.instance.all_Item[row, col + 1] =
            InitBall.instance.all_Item[row + 1, col] = InitBall.instance.all_Item[row + 1, col + 1] = go;
    }
    /// <summary>
    /// The loop starts at 1 so the anchor is skipped. Lie 3 at anchor (0,5) writes (0,6) and (0,7);
    /// a Lie of 1 or less writes nothing.
    /// </summary>
    public void Addrow1colPos(GameObject go, int Lie)
    {
        int row = go.GetComponent<Item>().m_row;
        int col = go.GetComponent<Item>().m_col;
        for (int i = 1; i < Lie; i++)
        {
            InitBall.instance.all_Item[row, col + i] = go;
        }
    }
    /// <summary>
    /// Same as Addrow1colPos but downwards: hang 2 at anchor (3,1) writes (4,1). The log afterwards
    /// reads the cell at row + 1, which this loop has filled only when hang is at least 2.
    /// </summary>
    public void AddCol1RowPos(GameObject go, int hang)
    {
        int row = go.GetComponent<Item>().m_row;
        int gameObject_Col = go.GetComponent<Item>().m_col;
        for (int i = 1; i < hang; i++)
        {
            InitBall.instance.all_Item[row + i, gameObject_Col] = go;
        }

        Debug.Log(InitBall.instance.all_Item[row + 1, gameObject_Col].gameObject);

    }
    /// <summary>
    /// Each variant checks the neighbours that match the item's shape. A single cell checks only
    /// above, a 1×2 checks above and above-right, and a 2×2 also checks below and below-right.
    /// </summary>
    public void JudgeMySelfStaterow1col1(GameObject go, int dropGrid)
    {
        JudgeAbove(go, dropGrid);
    }
    public void JudgeMySelfStaterow1col2(GameObject go, int dropGrid)
    {
        JudgeAbove(go, dropGrid);
        JudgeAboveRight(go, dropGrid);
    }
    public void JudgeMySelfStaterow2col2(GameObject go, int dropGrid)
    {
        JudgeAbove(go, dropGrid);
        JudgeAboveRight(go, dropGrid);
        JudgeBelow(go, dropGrid);
        JudgeBelowRight(go, dropGrid);
    }
    /// <summary>
    /// Row 0 has nothing above it, so the method returns early. A neighbour counts only when it is
    /// non-null, isPartInGmae and isDrop are all true.
    /// </summary>
    void JudgeAbove(GameObject go, int dropGrid)
    {
        int row = go.GetComponent<Item>().m_row;
        int gameObject_Col = go.GetComponent<Item>().m_col;

        if (row - 1 < 0)
        {
            return;
        }
        if (InitBall.instance.all_Item[row - 1, gameObject_Col] != null && 
            InitBall.instance.all_Item[row - 1, gameObject_Col].GetComponent<Item>().isPartInGmae && 
            InitBall.instance.all_Item[row - 1, gameObject_Col].GetComponent<Item>().isDrop)
        {
            // An obstacle source marks the neighbour as an obstacle and stops it dropping before
            // the neighbour's DetectionFrontItem runs, so that call sees the new state. A
            // non-obstacle source only copies its dropGrid to the neighbour.
            if (go.GetComponent<Item>().isObstacle)
            {
                InitBall.instance.all_Item[row - 1, gameObject_Col].GetComponent<Item>().isObstacle = true;
                InitBall.instance.all_Item[row - 1, gameObject_Col].GetComponent<Item>().isDrop = false;
                InitBall.instance.all_Item[row - 1, gameObject_Col].GetComponent<Item>().DetectionFrontItem();

            }
            else
            {
                InitBall.instance.all_Item[row - 1, gameObject_Col].GetComponent<Item>().dropGrid = dropGrid;
            }
        }    
    }

    /// <summary>
    /// Same test for the cell above and one column to the right, which only items two columns wide
    /// use; col + 1 must lie inside the grid.
    /// </summary>
    void JudgeAboveRight(GameObject go, int dropGrid)
    {
        int row = go.GetComponent<Item>().m_row;
        int gameObject_Col = go.GetComponent<Item>().m_col;

        if (row - 1 < 0)
        {
            return;
        }
        if (InitBall.instance.all_Item[row - 1, gameObject_Col+1] != null && 
            InitBall.instance.all_Item[row - 1, gameObject_Col + 1].GetComponent<Item>().isPartInGmae && 
            InitBall.instance.all_Item[row - 1, gameObject_Col + 1].GetComponent<Item>().isDrop)
        {
            if (go.GetComponent<Item>().isObstacle)
            {
                InitBall.instance.all_Item[row - 1, gameObject_Col + 1].GetComponent<Item>().isObstacle = true;
                InitBall.instance.all_Item[row - 1, gameObject_Col + 1].GetComponent<Item>().isDrop = false;
                InitBall.instance.all_Item[row - 1, gameObject_Col + 1].GetComponent<Item>().DetectionFrontItem();

            }
            else
            {
                InitBall.instance.all_Item[row - 1, gameObject_Col + 1].GetComponent<Item>().dropGrid = dropGrid;
            }
        }     
    }
    /// <summary>
    /// Same test for the cell below, row + 1, in the item's own column.
    /// </summary>
    void JudgeBelow(GameObject go,int dropGrid)
    {
        int row = go.GetComponent<Item>().m_row;
        int gameObject_Col = go.GetComponent<Item>().m_col;

        if (row - 1 < 0)
        {
            return;
        }
        if (InitBall.instance.all_Item[row + 1, gameObject_Col] != null

            && InitBall.instance.all_Item[row + 1, gameObject_Col].GetComponent<Item>().isPartInGmae && InitBall.instance.all_Item[row + 1, gameObject_Col].GetComponent<Item>().isDrop

            )
        {
            if (go.GetComponent<Item>().isObstacle)
            {
                InitBall.instance.all_Item[row + 1, gameObject_Col].GetComponent<Item>().isObstacle = true;
                InitBall.instance.all_Item[row + 1, gameObject_Col].GetComponent<Item>().isDrop = false;
                InitBall.instance.all_Item[row + 1, gameObject_Col].GetComponent<Item>().DetectionFrontItem();

            }
            else
            {
                InitBall.instance.all_Item[row + 1, gameObject_Col].GetComponent<Item>().dropGrid = dropGrid;
            }
        }   
    }
    /// <summary>
    /// Same test for the cell below and to the right, at row + 1 and col + 1.
    /// </summary>
    void JudgeBelowRight(GameObject go, int dropGrid)
    {
        int row = go.GetComponent<Item>().m_row;
        int gameObject_Col = go.GetComponent<Item>().m_col;

        if (row - 1 < 0)
        {
            return;
        }
        if (InitBall.instance.all_Item[row + 1, gameObject_Col + 1] != null && InitBall.instance.all_Item[row + 1, gameObject_Col + 1].GetComponent<Item>().isPartInGmae && InitBall.instance.all_Item[row + 1, gameObject_Col + 1].GetComponent<Item>().isDrop)
        {
            if (go.GetComponent<Item>().isObstacle)
            {
                InitBall.instance.all_Item[row + 1, gameObject_Col + 1].GetComponent<Item>().isObstacle = true;
                InitBall.instance.all_Item[row + 1, gameObject_Col + 1].GetComponent<Item>().isDrop = false;
                InitBall.instance.all_Item[row + 1, gameObject_Col + 1].GetComponent<Item>().DetectionFrontItem();

            }
            else
            {
                InitBall.instance.all_Item[row + 1, gameObject_Col + 1].GetComponent<Item>().dropGrid = dropGrid;
            }
        }
    }
}
