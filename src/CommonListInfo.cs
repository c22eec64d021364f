/*
 * Carries one popup's title, rows and cell callbacks into CommonListUI001.Show. onCloseEvent is
 * called with -1 when the list is closed.
 */
using System.Collections.Generic;

/// <summary>
/// 通用列表弹框 CommonListUI001 的参数
/// </summary>
public class CommonListInfo
{
    public string titleStr = string.Empty;
    public List<CellDataInfo> dateInfoList;
    public ScroViewList.UpdateDelegate onCellUpdate;
    public ScroViewList.ClickDelegate oncellClick;
    public SchoolUI.CloseDelegate onCloseEvent;
    public object newcell;

    public CommonListInfo()
    {
    }
}
