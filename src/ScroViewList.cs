/*
 * Binds a data list to pre-placed child cells named cell0, cell1 and so on. UpdateShow looks up
 * and caches cells as needed, stores each item on its cell, draws it through onUpdateDelegate, and
 * hides the cells left over. Clicks come back through CellClick and reach onClickDelegate with
 * that cell's current data.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 滚动列表：每项数据一个单元 cell0、cell1…，由 onUpdateDelegate 画出来；
/// 单元上的按钮调用 onClickDelegate(数据, 按钮)，单元本身是 0，单元里的按钮是 -1、-2
/// </summary>
public class ScroViewList : MonoBehaviour
{
    public delegate void UpdateDelegate(ScroViewCell cell, CellDataInfo data);
    public delegate void ClickDelegate(CellDataInfo data, int type);

    public UpdateDelegate onUpdateDelegate;
    public ClickDelegate onClickDelegate;

    private List<ScroViewCell> cellList = new List<ScroViewCell>();

    public void InitInfo()
    {
        // Only the cache is cleared. Cells are found again by name on the next UpdateShow.
        cellList.Clear();
    }

    public void UpdateShow(List<CellDataInfo> list, bool b)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (cellList.Count <= i)
            {
                // Cells are looked up by name, so the list cannot hold more items than there are
                // cellN children.
                ScroViewCell newcell = transform.Find("cell" + i).GetComponent<ScroViewCell>();
                newcell.Owner = this;
                cellList.Add(newcell);
            }
            ScroViewCell cell = cellList[i];
            cell.Data = list[i];
            cell.gameObject.SetActive(true);
            if (onUpdateDelegate != null)
            {
                onUpdateDelegate(cell, list[i]);
            }
        }
        // For example, 10 cached cells and 4 items: cells 4..9 are hidden but stay cached for
        // later.
        for (int i = list.Count; i < cellList.Count; i++)
        {
            cellList[i].gameObject.SetActive(false);
        }
    }

    public void CellClick(ScroViewCell cell, int type)
    {
        if (onClickDelegate != null)
        {
            onClickDelegate(cell.Data, type);
        }
    }
}
