/*
 * Keeps every person in a registry by id. GeneralPeopleInfo hands out ids from a counter, and
 * other classes resolve stored ids through GetPeopleInfo. The whole registry is saved to and
 * loaded from one <peoplelist> element that also keeps the counter.
 */
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// 所有人的登记表，按 PeoPleID 查找；0 不是任何人
/// </summary>
public class PeoPleManager
{
    private Dictionary<int, PeopleInfo> peopleDict = new Dictionary<int, PeopleInfo>();
    private int maxId = 0;

    public PeoPleManager()
    {
    }

    /// <summary>
    /// 新建一个人并登记；isActive 为 false 的人（待领养的孩子）不参加季度结算
    /// </summary>
    public PeopleInfo GeneralPeopleInfo(bool isActive)
    {
        PeopleInfo info = new PeopleInfo();
        // Ids start at 1 and are never reused, even after RemovePeoPle, because maxId only grows.
        maxId++;
        info.PeoPleID = maxId;
        info.IsActive = isActive;
        peopleDict.Add(info.PeoPleID, info);
        return info;
    }

    public PeopleInfo GetPeopleInfo(int key)
    {
        PeopleInfo info;
        // An unknown id, including 0, leaves info null.
        peopleDict.TryGetValue(key, out info);
        return info;
    }

    public void RemovePeoPle(int key)
    {
        peopleDict.Remove(key);
    }

    /// <summary>
    /// 找出在 jidu 季度（从今天起的90天内）生孩子的人，返回个数
    /// </summary>
    public int CheckPlayerBirthChildList(ref List<PeopleInfo> list, int jidu)
    {
        int day = Game.GameDataManager.Day;
        int count = 0;
        foreach (PeopleInfo info in peopleDict.Values)
        {
            if (!PeopleInfo.IsCanUse(info) || !info.IsHuaiYun())
            {
                continue;
            }
            int endday = info.HuaiYunEndTime;
            // Counts a pregnancy only if it ends between today and one quarter later (that end day
            // excluded) and falls in quarter jidu. The list is appended to, not cleared.
            if (day <= endday && endday < day + GlobaleData.YearNum / 4 && GlobaleData.GetTimeInfo(endday).jidu == jidu)
            {
                list.Add(info);
                count++;
            }
        }
        return count;
    }

    public void JiDuEndSettlement(int day)
    {
        // Walks a copy of the values, so the dictionary may change while people settle without
        // breaking the loop.
        foreach (PeopleInfo info in new List<PeopleInfo>(peopleDict.Values))
        {
            if (info.IsActive)
            {
                info.JiDuEndSettlement(day);
            }
        }
    }

    public void ResetBill()
    {
        foreach (PeopleInfo info in peopleDict.Values)
        {
            info.ResetBill();
        }
    }

    public string Save()
    {
        List<string> list = new List<string>();
        foreach (PeopleInfo info in peopleDict.Values)
        {
            list.Add(info.Save());
        }
        // maxid is saved so that ids made after loading continue past every saved one.
        return string.Format("<peoplelist maxid=\"{0}\">\n{1}\n</peoplelist>", maxId, string.Join("\n", list));
    }

    public void Open(XmlElement elm)
    {
        peopleDict.Clear();
        maxId = int.Parse(elm.GetAttribute("maxid"));
        foreach (XmlElement peoElm in elm.ChildNodes)
        {
            PeopleInfo info = new PeopleInfo();
            info.Open(peoElm);
            // A repeated id in the file makes Add throw.
            peopleDict.Add(info.PeoPleID, info);
        }
    }
}
