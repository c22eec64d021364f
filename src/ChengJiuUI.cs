/*
 * Achievement panel. Init wires the scroll list's update and click delegates and hides the panel.
 * Show activates it, moves it after its siblings and fills the list from ChengJiuManager. Each
 * cell shows the name, description, progress capped at the target, a state text and the reward,
 * and clicking a cell claims the reward when allowed, then refreshes the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 成就界面：每项成就的说明、进度和奖励，完成后可以领取奖励
/// </summary>
public class ChengJiuUI : MonoBehaviour, IUIManager
{
    private ScroViewList dateScroList;

    public void Init()
    {
        dateScroList = transform.Find("list").GetComponent<ScroViewList>();
        dateScroList.InitInfo();
        dateScroList.onUpdateDelegate = OnUpdateCellInfo;
        dateScroList.onClickDelegate = DateCellClick;
        Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        // Moving the panel to the last place among its siblings draws it above them.
        transform.SetAsLastSibling();
        UpdateInfo(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void UpdateInfo(bool b)
    {
        List<CellDataInfo> list = new List<CellDataInfo>();
        Game.GameDataManager.ChengJiuM.GetChengJiuList(ref list);
        dateScroList.UpdateShow(list, b);
    }

    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        ChengJiuInfo info = (ChengJiuInfo)dataInfo;
        long cur = 0;
        long max = 0;
        info.GetCurValue(ref cur, ref max);
        // Text 460 means claimed, 461 finished and 462 not finished; the click handler reuses 460
        // and 462 as its refusal messages.
        int stateId = info.IsGet ? 460 : (info.IsFinish() ? 461 : 462);
        cell.transform.Find("text1").GetComponent<Text>().text = info.GetName();
        cell.transform.Find("text2").GetComponent<Text>().text = info.GetDes();
        // Progress is capped at the target, so cur 7 with max 5 shows "5/5".
        cell.transform.Find("text3").GetComponent<Text>().text = string.Format("{0}/{1}  {2}", Mathf.Min((int)cur, (int)max), max, LgManager.GetLgById(stateId));
        cell.transform.Find("text4").GetComponent<Text>().text = info.GetRewardStr();
    }

    /// <summary>
    /// 只有完成又没领过的成就可以领奖
    /// </summary>
    private void DateCellClick(CellDataInfo dataInfo, int type)
    {
        ChengJiuInfo info = (ChengJiuInfo)dataInfo;
        if (info.IsGet)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(460), LogType.LogType_error);
            return;
        }
        if (!info.IsFinish())
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(462), LogType.LogType_error);
            return;
        }
        // After the claim, the same message goes to the log line and to the report, and the list
        // is redrawn.
        info.GetReward();
        string str = string.Format(LgManager.GetLgById(463), info.GetName(), info.GetRewardStr());
        Game.Instance.LogTextUI.Show(str, LogType.LogType_good);
        Game.GameDataManager.AddReport(str, 0);
        UpdateInfo(false);
    }

    public void BackClick()
    {
        Game.Instance.UpdateInfo();
        Hide();
    }
}
