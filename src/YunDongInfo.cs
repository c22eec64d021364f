/*
 * Holds one sport's type and level, and maps the type to its level count and level names through
 * two matching switches. IsMaxLevel and GetLvlMaxStr both treat GetMaxLevel - 1 as the top level.
 * Save and Open store type and level as attributes of a yundong element.
 */
using System.Xml;

/// <summary>
/// 一项运动的水平；Level 为 -1 表示还没入门
/// </summary>
public class YunDongInfo : CellDataInfo
{
    public YunDongInfo() : base()
    {
        // YongDongUI shows a not-started label for any Level below 0.
        Level = -1;
    }

    public YunDongType YundongType { get; set; }

    public int Level { get; set; }

    public override string GetName()
    {
        return PeopleInfoEnum.GetYongDongType(YundongType);
    }

    /// <summary>
    /// 等级数；最高等级是 GetMaxLevel - 1
    /// </summary>
    public static int GetMaxLevel(YunDongType type)
    {
        // Each case must agree with the same case in GetYunDongLvlStr; any value without a case,
        // including the last sport, uses the mahjong entry.
        switch (type)
        {
            case YunDongType.YunDongType_paobu:
                return PeopleInfoEnum.GetMaxPaoBuLvl();
            case YunDongType.YunDongType_xiangqi:
                return PeopleInfoEnum.GetMaxXiqngQiLvl();
            case YunDongType.YunDongType_weiqi:
                return PeopleInfoEnum.GetMaxWeiQiLvl();
            case YunDongType.YunDongType_wushu:
                return PeopleInfoEnum.GetMaxWuGongLvl();
            case YunDongType.YunDongType_pingpang:
                return PeopleInfoEnum.GetMaxPingPangLvl();
            case YunDongType.YunDongType_yujia:
                return PeopleInfoEnum.GetMaxYuJiaLvl();
            case YunDongType.YunDongType_puke:
                return PeopleInfoEnum.GetMaxDiZhuLvl();
            default:
                return PeopleInfoEnum.GetMaxMaJiangLvl();
        }
    }

    public static string GetYunDongLvlStr(YunDongType type, int lvl)
    {
        switch (type)
        {
            case YunDongType.YunDongType_paobu:
                return PeopleInfoEnum.PaoBuName(lvl);
            case YunDongType.YunDongType_xiangqi:
                return PeopleInfoEnum.XiangQiName(lvl);
            case YunDongType.YunDongType_weiqi:
                return PeopleInfoEnum.WeiQiName(lvl);
            case YunDongType.YunDongType_wushu:
                return PeopleInfoEnum.WuGongName(lvl);
            case YunDongType.YunDongType_pingpang:
                return PeopleInfoEnum.PingPangName(lvl);
            case YunDongType.YunDongType_yujia:
                return PeopleInfoEnum.YuJiaName(lvl);
            case YunDongType.YunDongType_puke:
                return PeopleInfoEnum.DizhuName(lvl);
            default:
                return PeopleInfoEnum.MaJiangName(lvl);
        }
    }

    public static string GetLvlMaxStr(YunDongType type)
    {
        // For example, if a sport has 10 levels, this returns the name of level 9.
        return GetYunDongLvlStr(type, GetMaxLevel(type) - 1);
    }

    public bool IsMaxLevel()
    {
        // The comparison uses <=, so a Level above the top also counts as max; a not-started -1
        // counts as max only when the level count is 0.
        return GetMaxLevel(YundongType) - 1 <= Level;
    }

    public override string Save()
    {
        return string.Format("<yundong type=\"{0}\" lvl=\"{1}\" />", (int)YundongType, Level);
    }

    public override void Open(XmlElement elm)
    {
        YundongType = (YunDongType)int.Parse(elm.GetAttribute("type"));
        // int.Parse throws if an attribute is missing or is not a number.
        Level = int.Parse(elm.GetAttribute("lvl"));
    }
}
