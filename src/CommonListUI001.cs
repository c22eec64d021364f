/*
 * Reusable list popup. Init finds and prepares the scroll list once. Each Show replaces the title,
 * cell delegates and rows from the given CommonListInfo and keeps that info for BackClick.
 * BackClick hides the popup and, when a close callback is set, calls it with -1.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 通用列表弹框：标题加一列数据，单元的画法和点击都由 CommonListInfo 给出
/// </summary>
public class CommonListUI001 : MonoBehaviour
{
    [SerializeField] Text titleText;

    private ScroViewList dateScroList;
    private CommonListInfo listInfo;

    public void Init()
    {
        dateScroList = transform.Find("list").GetComponent<ScroViewList>();
        dateScroList.InitInfo();
        Hide();
    }

    public void Show(CommonListInfo info)
    {
        listInfo = info;
        titleText.text = info.titleStr;
        dateScroList.onUpdateDelegate = info.onCellUpdate;
        dateScroList.onClickDelegate = info.oncellClick;
        gameObject.SetActive(true);
        // Placed last among its siblings so it is drawn above the other panels.
        transform.SetAsLastSibling();
        dateScroList.UpdateShow(info.dateInfoList, true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void BackClick()
    {
        Hide();
        if (listInfo.onCloseEvent != null)
        {
            listInfo.onCloseEvent(-1);
        }
    }
}
