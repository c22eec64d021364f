/*
 * Sports screen that lists FamilyM's sports in a ScroViewList. Each cell shows the level name, or
 * a not-started text while Level is -1, plus a fixed stamina cost of 20. A click must pass the
 * click, max-level and stamina checks in that order. It then registers the sport with FamilyM,
 * raises Level by 1, logs and reports the new level, and refreshes the list. Reaching the top
 * level increases the matching achievement counter in ChengJiuM.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 运动界面：8项运动，每练习一次花体力升一级，练到最高水平记成就
/// </summary>
public class YongDongUI : MonoBehaviour, IUIManager
{
    [SerializeField] Text titleText;

    private ScroViewList dateScroList;

    private static int GetLianXiTiLi()
    {
        return 20;
    }

    public void Init()
    {
        titleText.text = LgManager.GetLgById(499);
        dateScroList = transform.Find("list").GetComponent<ScroViewList>();
        dateScroList.InitInfo();
        dateScroList.onUpdateDelegate = OnUpdateCellInfo;
        dateScroList.onClickDelegate = DateCellClick;
        Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
        UpdateInfo(true);
        Game.Instance.IsShowFlyUI(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void UpdateInfo(bool b)
    {
        List<CellDataInfo> list = new List<CellDataInfo>();
        Game.GameDataManager.FamilyM.GetYunDongList(ref list);
        dateScroList.UpdateShow(list, b);
    }

    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        YunDongInfo info = (YunDongInfo)dataInfo;
        string lvlStr = LgManager.GetLgById(500);
        // Any Level below 0 shows text 500 instead of a level name.
        if (0 <= info.Level)
        {
            lvlStr = YunDongInfo.GetYunDongLvlStr(info.YundongType, info.Level);
        }
        cell.transform.Find("text1").GetComponent<Text>().text = info.GetName();
        cell.transform.Find("text2").GetComponent<Text>().text = lvlStr;
        cell.transform.Find("text3").GetComponent<Text>().text = PeopleInfoEnum.GetYongDongDes(info.YundongType);
        cell.transform.Find("text4").GetComponent<Text>().text = LgManager.GetKeyValue(LgManager.GetLgById(28), GetLianXiTiLi().ToString());
    }

    private void DateCellClick(CellDataInfo dataInfo, int type)
    {
        YunDongInfo info = (YunDongInfo)dataInfo;
        FamilyManager family = Game.GameDataManager.FamilyM;
        if (!family.IsCanClick(true))
        {
            return;
        }
        // A sport already at its top level is refused before stamina is checked.
        if (info.IsMaxLevel())
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(501), LogType.LogType_error);
            return;
        }
        if (!Game.Instance.TiLiIsEngouth(GetLianXiTiLi(), true))
        {
            return;
        }
        // AddYunDongInfo runs before the increment, so on the first practice FamilyM receives the
        // sport while Level is still -1; that practice then moves Level from -1 to 0.
        family.AddYunDongInfo(info);
        info.Level += 1;
        string str = string.Format(LgManager.GetLgById(502), info.GetName(), YunDongInfo.GetYunDongLvlStr(info.YundongType, info.Level));
        Game.Instance.LogTextUI.Show(str, LogType.LogType_good);
        Game.GameDataManager.AddReport(str, 0);
        // Checked after the increment, and max-level sports are refused earlier, so the counter
        // rises only on the practice that reaches GetMaxLevel - 1.
        if (info.IsMaxLevel())
        {
            AddMaxCount(info.YundongType);
        }
        UpdateInfo(false);
    }

    private static void AddMaxCount(YunDongType type)
    {
        ChengJiuManager chengjiu = Game.GameDataManager.ChengJiuM;
        // Any type without a case, including the last sport, counts toward MaJiangMaxCount.
        switch (type)
        {
            case YunDongType.YunDongType_paobu:
                chengjiu.PaoBuMaxCount += 1;
                break;
            case YunDongType.YunDongType_xiangqi:
                chengjiu.XiangQiMaxCount += 1;
                break;
            case YunDongType.YunDongType_weiqi:
                chengjiu.WeiQiMaxCount += 1;
                break;
            case YunDongType.YunDongType_wushu:
                chengjiu.WuShuMaxCount += 1;
                break;
            case YunDongType.YunDongType_pingpang:
                chengjiu.PingPingMaxCount += 1;
                break;
            case YunDongType.YunDongType_yujia:
                chengjiu.YuJiaMaxCount += 1;
                break;
            case YunDongType.YunDongType_puke:
                chengjiu.PuKeMaxCount += 1;
                break;
            default:
                chengjiu.MaJiangMaxCount += 1;
                break;
        }
    }

    public void BackClick()
    {
        // The main info is refreshed, then the panel hides and the floating UI is turned off.
        Game.Instance.UpdateInfo();
        Hide();
        Game.Instance.IsShowFlyUI(false);
    }
}
