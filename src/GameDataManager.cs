/*
 * Owns the data for one game plus the achievements. InitInfo creates the achievement and event
 * managers once, while Reset replaces the family and people managers and clears events and
 * reports, so achievements survive a new game. NewGame resets, draws a seed and a starting
 * quarter, and builds the family. The report list is a capped log with date prefixes. SaveGame
 * writes everything into one XML file under persistentDataPath, and OpenGameBaseInfo resets and
 * reads the same sections back.
 */
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Xml;
using UnityEngine;

/// <summary>
/// 数据根：家族、人物、成就、事件、当天日期、存档种子和报告；新游戏、季度结算、存档和读档
/// </summary>
public class GameDataManager : MonoBehaviour
{
    // 报告最多保留的条数
    private const int MaxReportSize = 200;

    /// <summary>
    /// Holds at most MaxReportSize entries once AddReport trims it; the oldest entry goes first.
    /// </summary>
    private List<string> reportList = new List<string>();
    /// <summary>
    /// 0 after Reset; NewGame draws a value from 1000 to 999999.
    /// </summary>
    private int gameInitSeed;

    public FamilyManager FamilyM { get; private set; }
    public PeoPleManager PeopleM { get; private set; }
    public ChengJiuManager ChengJiuM { get; private set; }
    public GameEventManager GameEventM { get; private set; }

    /// <summary>
    /// 今天的绝对天数；回合之间总是季度的第一天
    /// </summary>
    public int Day { get; set; }

    public void InitInfo()
    {
        ChengJiuM = new ChengJiuManager();
        GameEventM = new GameEventManager();
        GameEventM.InitInfo();
        Reset();
    }

    /// <summary>
    /// 丢掉这一局：人物、家族、事件、报告都清空，日期回到第一年年初；成就保留
    /// </summary>
    public void Reset()
    {
        FamilyM = new FamilyManager();
        PeopleM = new PeoPleManager();
        GameEventM.RemoveAllEvent();
        reportList.Clear();
        gameInitSeed = 0;
        // The first day of the begin year, counting years of YearNum days each.
        Day = (GlobaleData.GetBeginYear() - 1) * GlobaleData.YearNum + 1;
    }

    /// <summary>
    /// 新的一局：从第一年随机一个季度的第一天开始，玩家今天出生
    /// </summary>
    public void NewGame()
    {
        Reset();
        GlobaleData.ResetRandSeed();
        gameInitSeed = Random.Range(1000, 1000000);
        // Range(0, 4) gives 0 to 3 quarters, and multiplying before dividing keeps the integer
        // division to one step. If YearNum were 360, a draw of 2 would add 180 days.
        Day += Random.Range(0, 4) * GlobaleData.YearNum / 4;
        FamilyM.GeneralBaseInfo(Day);
        ResetMonthInfo();
    }

    public TimeInfo GetTimeInfo()
    {
        return GlobaleData.GetTimeInfo(Day);
    }

    public int GetGameInitSeed()
    {
        return gameInitSeed;
    }

    public PeopleInfo GetSelfInfo()
    {
        return FamilyM.SelfInfo;
    }

    #region 季度
    public void JiDuBeginSettlement()
    {
        GameEventM.JiDuBeginSettlementt();
        FamilyM.JiDuBeginSettlement();
    }

    public void JiDuEndSettlementt()
    {
        FamilyM.JiDuEndSettlementt();
        PeopleM.JiDuEndSettlement(Day);
    }

    /// <summary>
    /// 新季度的帐单从零开始
    /// </summary>
    public void ResetMonthInfo()
    {
        PeopleM.ResetBill();
    }

    public void GetWorkActivityInfo(ref List<CellDataInfo> list, WorkType type)
    {
        // One entry for each WorkActivityType from activity_chifan through activity_uplvl, in enum
        // order; each is appended to the caller's list.
        for (WorkActivityType activity = WorkActivityType.activity_chifan; activity <= WorkActivityType.activity_uplvl; activity++)
        {
            WorkActivityInfo info = new WorkActivityInfo();
            info.ActivityType = activity;
            list.Add(info);
        }
    }
    #endregion

    #region 报告
    /// <summary>
    /// 报告从本季度的标题和玩家的出生开始
    /// </summary>
    public void BeginReport()
    {
        reportList.Clear();
        AddJiDuTitle(Day);
        PeopleInfo self = GetSelfInfo();
        AddReport(string.Format(LgManager.GetLgById(448), self.GetName(), PeopleInfoEnum.PlaceName(self.PlaceType)), 0);
    }

    public void AddReport(string str, int type = 0)
    {
        TimeInfo info = GetTimeInfo();
        // The prefix is text 20 formatted with the month and day of the current Day.
        reportList.Add(string.Format("[{0}] {1}", string.Format(LgManager.GetLgById(20), info.month, info.day), str));
        // The trim runs only here; quarter titles from AddJiDuTitle are added untrimmed, so the
        // list can go one over the cap until the next AddReport.
        if (MaxReportSize < reportList.Count)
        {
            reportList.RemoveAt(0);
        }
    }

    /// <summary>
    /// 季度最后一天，加上下个季度的标题
    /// </summary>
    public void AddNextMonthReport()
    {
        // The title is for the day after today, which falls in the next quarter.
        AddJiDuTitle(Day + 1);
    }

    private void AddJiDuTitle(int day)
    {
        TimeInfo info = GlobaleData.GetTimeInfo(day);
        reportList.Add(string.Format(LgManager.GetLgById(449), info.year, LgManager.GetJiDu(info.jidu)));
    }

    public int ReportSize()
    {
        return reportList.Count;
    }

    public List<string> GetReportList()
    {
        return reportList;
    }
    #endregion

    #region 存档
    private string GetSavePath()
    {
        return Path.Combine(Application.persistentDataPath, "save.xml");
    }

    public bool IsHaveSave()
    {
        return File.Exists(GetSavePath());
    }

    /// <summary>
    /// 一个存档：日期和种子、所有人、家族、事件、成就、报告
    /// </summary>
    public void SaveGame()
    {
        List<string> reports = new List<string>();
        foreach (string str in reportList)
        {
            // Escaping keeps characters such as < and & in report text from breaking the XML; on
            // load, InnerText gives back the original text.
            reports.Add("<report>" + SecurityElement.Escape(str) + "</report>");
        }
        // Each manager writes its own element, and loading finds the elements by name, so their
        // order in the file does not matter but their element names must stay the same.
        string save = string.Format("<save day=\"{0}\" seed=\"{1}\">\n{2}\n{3}\n{4}\n{5}\n<reportlist>{6}</reportlist>\n</save>",
            Day, gameInitSeed, PeopleM.Save(), FamilyM.Save(), GameEventM.Save(), ChengJiuM.Save(), string.Join("\n", reports));
        File.WriteAllText(GetSavePath(), save);
    }

    /// <summary>
    /// 有存档就读出来；人物要在家族之前读，家族按编号找人
    /// </summary>
    public void OpenGameBaseInfo()
    {
        if (!IsHaveSave())
        {
            // With no save file, the current game is left untouched.
            return;
        }
        // Reset clears the current game before reading, so nothing from it mixes with the loaded
        // one.
        Reset();
        XmlDocument doc = new XmlDocument();
        doc.Load(GetSavePath());
        XmlElement root = doc.DocumentElement;
        Day = int.Parse(root.GetAttribute("day"));
        gameInitSeed = int.Parse(root.GetAttribute("seed"));
        PeopleM.Open((XmlElement)root.SelectSingleNode("peoplelist"));
        FamilyM.Open((XmlElement)root.SelectSingleNode("family"));
        GameEventM.Open((XmlElement)root.SelectSingleNode("gameeventlist"));
        ChengJiuM.Open((XmlElement)root.SelectSingleNode("chengjiulist"));
        foreach (XmlNode node in root.SelectSingleNode("reportlist").ChildNodes)
        {
            reportList.Add(node.InnerText);
        }
    }
    #endregion
}
