/*
 * Holds the school a person is attending. BeginSchool sets the type, level and start day.
 * EndSchool only resets the type to School_null, leaving the level and day as they were. The end
 * day and name are derived from the type. Tuition grows with both level and school type.
 * GetSchoolLearnRate clamps the level and gives the share of a school's maximum knowledge that
 * ReadBookEvent hands out.
 */
using UnityEngine;

/// <summary>
/// 一个人正在上的学校；SchoolType 为 School_null 表示没有上学
/// </summary>
public class SchoolInfo : CellDataInfo
{
    public SchoolInfo() : base()
    {
        SchoolType = SchoolType.School_null;
    }

    public SchoolType SchoolType { get; private set; }
    // 学校等级 0..5（免费..特级）
    public int SchoolLvl { get; private set; }
    public int BeginDay { get; private set; }

    public void BeginSchool(SchoolType type, int lvl, int day)
    {
        SchoolType = type;
        SchoolLvl = lvl;
        BeginDay = day;
    }

    public void EndSchool()
    {
        SchoolType = SchoolType.School_null;
    }

    public override string GetName()
    {
        return PeopleInfoEnum.GetSchoolNameStr(SchoolType, SchoolLvl);
    }

    public int GetEndDay()
    {
        // Only meaningful while attending, because EndSchool leaves BeginDay unchanged.
        return BeginDay + PeopleInfoEnum.GetSchoolDay(SchoolType);
    }

    /// <summary>
    /// 每季度学费：等级越高、学校越高越贵，免费学校不要钱
    /// </summary>
    public long GetXueFei()
    {
        // Not attending costs nothing. A level 0 school also gives 0 through the formula below.
        if (SchoolType == SchoolType.School_null)
        {
            return 0;
        }
        return GetXueFei(SchoolType, SchoolLvl);
    }

    public static long GetXueFei(SchoolType type, int lvl)
    {
        // For example, level 3 at School_chuzhong (value 2) costs 3 * 1500 * 3 = 13500 per
        // quarter.
        return lvl * 1500L * ((int)type + 1);
    }

    /// <summary>
    /// learnrate 返回学校教会的比例（等级越高越多），kewailevel 返回课外学习的倍数
    /// </summary>
    public static void GetSchoolLearnRate(SchoolType type, int schoollvl, ref float learnrate, ref float kewailevel)
    {
        schoollvl = Mathf.Max(0, schoollvl);
        // The level is clamped to 0..max-1 before use. For example, level 3 gives learnrate 0.4 +
        // 0.3 = 0.7.
        schoollvl = Mathf.Min(PeopleInfoEnum.GetSchoolMaxLvl() - 1, schoollvl);
        learnrate = 0.4f + 0.1f * schoollvl;
        // Set to 1 no matter what the caller passed in.
        kewailevel = 1f;
    }
}
