/*
 * Describes one job or job opening and derives its wage, application terms and save text from
 * three parallel tables indexed by WorkType. GetWagesByLevel and GetTerms treat type 0, or any
 * type past a table's end, as empty, giving 0 or no terms. GetTerms builds the list that IsFuHe
 * checks one term at a time for IsAllFuHe, and that GetWorkTerm turns into marked lines. SetUseLvl
 * clamps the level to 0..GetWorkMaxLvl, and Save and Open carry type, level, seed, start day and
 * satisfaction as XML attributes.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// 工作（或招聘中的职位）：类型、等级、工资、应聘条件、领导满意度和入职时间
/// </summary>
public class WorkInfo : CellDataInfo
{
    /** 每种工作的基本月薪，下标是 WorkType */
    private static long[] baseWages = new long[]
    {
        0, 4000, 3500, 5000, 5500, 6000, 8000, 12000, 5000, 10000, 4000, 8000, 10000,
        9000, 7000, 6000, 4500, 6000, 2500, 3000, 5500, 6000, 7000, 5000, 8000,
        15000, 15000, 15000, 15000, 15000, 15000, 15000, 15000
    };

    /** 每种工作要求的最低学历 XueLiType */
    private static int[] needXueLi = new int[]
    {
        0, 2, 0, 5, 5, 5, 5, 5, 4, 5, 3, 4, 5,
        5, 5, 4, 2, 5, 0, 2, 4, 4, 3, 3, 3,
        0, 0, 0, 0, 0, 0, 0, 0
    };

    /** 每种工作看重的属性 PeoAttr */
    private static int[] needAttr = new int[]
    {
        0, 4, 4, 3, 3, 1, 1, 1, 3, 1, 0, 0, 0,
        1, 1, 6, 4, 5, 4, 2, 1, 4, 3, 2, 2,
        4, 4, 4, 4, 4, 4, 4, 4
    };

    // 第一个运动大师工作，之后按 YunDongType 顺序
    private const int YunDongWorkBegin = 25;
    /// <summary>
    /// Maximum age, added as the last term for every job type the tables cover.
    /// </summary>
    private const int AgeLimit = 60;

    private int level;
    /// <summary>
    /// Leader satisfaction; UpLvl and CopyInfo reset it to 0, and AddManYiDu caps it at 100.
    /// </summary>
    private int manyidu;

    public WorkInfo() : base()
    {
        Worktype = WorkType.Other_NoWork;
    }

    public WorkType Worktype { get; set; }
    public int Seed { get; set; }
    public int BeginWorkTime { get; set; }
    public bool IsListShow { get; set; }

    public override string GetName()
    {
        string name = PeopleInfoEnum.GetWorkType(Worktype);
        if (Worktype == WorkType.Other_NoWork)
        {
            return name;
        }
        return string.Format(LgManager.GetLgById(539), name, level + 1);
    }

    public string GetDes()
    {
        return PeopleInfoEnum.GetWorkDesType(Worktype);
    }

    public int GetLevel()
    {
        return level;
    }

    public void SetUseLvl(int lvl)
    {
        lvl = Mathf.Max(0, lvl);
        level = Mathf.Min(PeopleInfoEnum.GetWorkMaxLvl(), lvl);
    }

    public void UpLvl()
    {
        SetUseLvl(level + 1);
        manyidu = 0;
    }

    public void CopyInfo(WorkInfo other)
    {
        Worktype = other.Worktype;
        // BeginWorkTime and IsListShow are not copied, and satisfaction restarts at 0.
        level = other.level;
        Seed = other.Seed;
        manyidu = 0;
    }

    #region 工资
    public long GetWages()
    {
        return GetWagesByLevel(level);
    }

    /// <summary>
    /// 月薪：每升一级加两成，再按职位的种子上下浮动一成，取整到百
    /// </summary>
    public long GetWagesByLevel(int lvl)
    {
        int type = (int)Worktype;
        if (type <= 0 || baseWages.Length <= type)
        {
            return 0;
        }
        // Example: base 5,000 at lvl 2 gives 5,000 * 14 / 10 = 7,000; Seed 17 then gives 7,000 *
        // 107 / 100 = 7,490, which the last step rounds down to 7,400.
        long wages = baseWages[type] * (10 + lvl * 2) / 10;
        // Seed % 21 lies in 0..20 for a non-negative Seed, so the factor spans 90% to 110%.
        wages = wages * (90 + Seed % 21) / 100;
        return wages / 100 * 100;
    }
    #endregion

    #region 满意度 知识
    public int ManYiDu()
    {
        return manyidu;
    }

    public int GetManYiDuMax()
    {
        return 100;
    }

    public void AddManYiDu(int v)
    {
        // Caps the sum at 100; a negative v lowers the value, and no floor is applied here.
        manyidu = Mathf.Min(GetManYiDuMax(), manyidu + v);
    }

    /// <summary>
    /// 拼命工作增加的知识水平
    /// </summary>
    public int GetAddWorkLearnLvl(PeopleInfo info)
    {
        // Ignores info; level 0 gives 100 and level 3 gives 250.
        return 100 + level * 50;
    }

    public string GetEnteyTimeStr(int day)
    {
        // Elapsed days are clamped at 0 and then split into whole years and leftover whole months;
        // if YearNum is 360 and MonthNum is 30, 400 days shows as 1 year and 1 month.
        int days = Mathf.Max(0, day - BeginWorkTime);
        return string.Format(LgManager.GetLgById(540), days / GlobaleData.YearNum, days % GlobaleData.YearNum / GlobaleData.MonthNum);
    }
    #endregion

    #region 应聘条件
    /// <summary>
    /// lvl 级的条件：学历、看重的属性、知识水平、年龄上限；运动大师要求运动达到最高水平
    /// </summary>
    private List<WorkTermInfo> GetTerms(int lvl)
    {
        List<WorkTermInfo> list = new List<WorkTermInfo>();
        int type = (int)Worktype;
        if (type <= 0 || needXueLi.Length <= type)
        {
            return list;
        }
        if (0 < needXueLi[type])
        {
            list.Add(new WorkTermInfo(WorkTermType.WorkTermType_xueli, needXueLi[type]));
        }
        // The threshold for the valued attribute starts at 60 and rises 6 per level, up to
        // PeoAttrMax, so lvl 3 needs 78; the needAttr value is used directly as the term type.
        list.Add(new WorkTermInfo((WorkTermType)needAttr[type], Mathf.Min(GlobaleData.PeoAttrMax(), 60 + lvl * 6)));
        if (0 < lvl)
        {
            // The knowledge term grows with the square of the level: lvl 1 needs 300, lvl 2 needs
            // 1,200 and lvl 3 needs 2,700.
            list.Add(new WorkTermInfo(WorkTermType.WorkTermType_zhishi, lvl * lvl * 300));
        }
        if (YunDongWorkBegin <= type)
        {
            // Sport jobs map to YunDongType by their offset from 25, so type 27 becomes sport
            // value 2.
            YunDongType yundong = (YunDongType)(type - YunDongWorkBegin);
            list.Add(new WorkTermInfo(WorkTermType.WorkTermType_yundong + (int)yundong, YunDongInfo.GetMaxLevel(yundong)));
        }
        list.Add(new WorkTermInfo(WorkTermType.WorkTermType_age, AgeLimit));
        return list;
    }

    private static bool IsFuHe(PeopleInfo info, WorkTermInfo term)
    {
        WorkTermType type = term.worktermtype;
        if (type < WorkTermType.WorkTermType_xueli)
        {
            return term.num <= info.GetPeoAttr((PeoAttr)type);
        }
        if (type == WorkTermType.WorkTermType_xueli)
        {
            return term.num <= (int)info.XueLi;
        }
        if (type == WorkTermType.WorkTermType_age)
        {
            // Age is the only upper-bound term: a limit of 60 passes at age 60 and fails at 61.
            return info.Age() <= term.num;
        }
        if (type == WorkTermType.WorkTermType_zhishi)
        {
            return term.num <= info.GetLearnLevel();
        }
        // Every type above 9 is treated as a sport term. num is that sport's level count, so num -
        // 1 is the top level index, and the player's sport must already be at that top level.
        YunDongType yundong = (YunDongType)(type - WorkTermType.WorkTermType_yundong);
        return term.num - 1 <= Game.GameDataManager.FamilyM.GetYungDongInfo(yundong).Level;
    }

    public bool IsAllFuHe(PeopleInfo info, int lvl)
    {
        // Stops at the first unmet term; an empty list, from type 0 or an out-of-range type,
        // counts as fully met.
        foreach (WorkTermInfo term in GetTerms(lvl))
        {
            if (!IsFuHe(info, term))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 条件说明，每条一行，前面标出是否符合
    /// </summary>
    public string GetWorkTerm(PeopleInfo info, int lvl)
    {
        List<string> lines = new List<string>();
        foreach (WorkTermInfo term in GetTerms(lvl))
        {
            string name = PeopleInfoEnum.GetWorkTermType(term.worktermtype);
            string value = term.num.ToString();
            if (term.worktermtype == WorkTermType.WorkTermType_xueli)
            {
                value = PeopleInfoEnum.GetXueLiType((XueLiType)term.num);
            }
            string line = string.Format("{0} {1}", name, value);
            if (WorkTermType.WorkTermType_yundong <= term.worktermtype)
            {
                line = name;
            }
            // Text 541 prefixes a met term and 542 an unmet one.
            lines.Add(LgManager.GetLgById(IsFuHe(info, term) ? 541 : 542) + " " + line);
        }
        return string.Join("\n", lines);
    }
    #endregion

    #region 存档
    public override string Save()
    {
        return string.Format("<work type=\"{0}\" lvl=\"{1}\" seed=\"{2}\" begin=\"{3}\" manyidu=\"{4}\" />", (int)Worktype, level, Seed, BeginWorkTime, manyidu);
    }

    public override void Open(XmlElement elm)
    {
        // int.Parse throws on a missing or non-numeric attribute, so every attribute that Save
        // writes must be present.
        Worktype = (WorkType)int.Parse(elm.GetAttribute("type"));
        level = int.Parse(elm.GetAttribute("lvl"));
        Seed = int.Parse(elm.GetAttribute("seed"));
        BeginWorkTime = int.Parse(elm.GetAttribute("begin"));
        manyidu = int.Parse(elm.GetAttribute("manyidu"));
    }
    #endregion
}
