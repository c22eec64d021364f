/*
 * Keeps the achievement counters as public int properties and reaches them by reflection.
 * GetCounters yields every public int property; InitInfo zeroes them, Save writes them as XML
 * attributes and Open reads them back, so a new int property is saved and loaded with no other
 * change. AddXingZuoCount and AddChildNum build a property name from their argument and add one to
 * that property. The achievement list holds one ChengJiuInfo for each type from
 * chengjiu_tiancai_qs through ChengJiuType_all.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

/// <summary>
/// 成就：各项计数和成就列表。计数从 GetDefaultValue 开始，成就进度是计数减去它。
/// 跨人生保留，随存档保存。
/// </summary>
public class ChengJiuManager : IGameManager
{
    /// <summary>
    /// Open stores each loaded entry at index (int)ChengJiutype, so an entry's position must equal
    /// its type's value.
    /// </summary>
    private List<ChengJiuInfo> chengJiuList = new List<ChengJiuInfo>();

    public int WorkCount { get; set; }
    public int GirlCount { get; set; }
    public int BoyCount { get; set; }
    public int PlayAdsCount { get; set; }
    public int MarryCount { get; set; }
    public int LiHunCount { get; set; }
    public int BirthChildNum { get; set; }
    public int ChildNum_2 { get; set; }
    public int ChildNum_3 { get; set; }
    public int ChildNum_4 { get; set; }
    public int ChildNum_5 { get; set; }
    public int ChildNum_6 { get; set; }
    public int ChildNum_7 { get; set; }
    public int ChildNum_8 { get; set; }
    public int LingYangChildNum { get; set; }
    public int PaoBuMaxCount { get; set; }
    public int XiangQiMaxCount { get; set; }
    public int WeiQiMaxCount { get; set; }
    public int WuShuMaxCount { get; set; }
    public int PingPingMaxCount { get; set; }
    public int YuJiaMaxCount { get; set; }
    public int PuKeMaxCount { get; set; }
    public int MaJiangMaxCount { get; set; }
    public int ProduceSize { get; set; }
    public int XingZuoCount_shuiping { get; set; }
    public int XingZuoCount_shuangyu { get; set; }
    public int XingZuoCount_baiyang { get; set; }
    public int XingZuoCount_jinniu { get; set; }
    public int XingZuoCount_shuangzi { get; set; }
    public int XingZuoCount_juxie { get; set; }
    public int XingZuoCount_shizi { get; set; }
    public int XingZuoCount_chunv { get; set; }
    public int XingZuoCount_tiancheng { get; set; }
    public int XingZuoCount_tianxie { get; set; }
    public int XingZuoCount_sheshou { get; set; }
    public int XingZuoCount_mojie { get; set; }

    public int GetDefaultValue()
    {
        return 0;
    }

    private IEnumerable<PropertyInfo> GetCounters()
    {
        // GetProperties returns only public properties, so the private list is never treated as a
        // counter.
        foreach (PropertyInfo p in GetType().GetProperties())
        {
            if (p.PropertyType == typeof(int))
            {
                yield return p;
            }
        }
    }

    public void InitInfo()
    {
        foreach (PropertyInfo p in GetCounters())
        {
            p.SetValue(this, GetDefaultValue());
        }
        chengJiuList.Clear();
        for (ChengJiuType type = ChengJiuType.chengjiu_tiancai_qs; type <= ChengJiuType.ChengJiuType_all; type++)
        {
            ChengJiuInfo info = new ChengJiuInfo();
            info.ChengJiutype = type;
            chengJiuList.Add(info);
        }
    }

    public void GetChengJiuList(ref List<CellDataInfo> list)
    {
        // Appends to the caller's list without clearing it, and adds the same ChengJiuInfo objects
        // rather than copies.
        list.AddRange(chengJiuList);
    }

    public int GetPlayAdsCount()
    {
        return PlayAdsCount - GetDefaultValue();
    }

    public void AddXingZuoCount(XingZuo xz)
    {
        // Takes the enum member's name without its "XingZuo_" prefix, so XingZuo_shizi maps to
        // XingZuoCount_shizi. A member with no matching property makes p null.
        PropertyInfo p = GetType().GetProperty("XingZuoCount_" + xz.ToString().Substring("XingZuo_".Length));
        p.SetValue(this, (int)p.GetValue(this) + 1);
    }

    /// <summary>
    /// 一次生下 num 个孩子：孩子数加 num，多胞胎记一次 ChildNum_num
    /// </summary>
    public void AddChildNum(int num)
    {
        BirthChildNum += num;
        // A single birth adds only to BirthChildNum. For num 2 to 8 the matching ChildNum_
        // property goes up by one; there is no property for larger counts.
        if (2 <= num)
        {
            PropertyInfo p = GetType().GetProperty("ChildNum_" + num);
            p.SetValue(this, (int)p.GetValue(this) + 1);
        }
    }

    /// <summary>
    /// 计数写成属性，完成的成就写成子节点
    /// </summary>
    public string Save()
    {
        List<string> attrs = new List<string>();
        foreach (PropertyInfo p in GetCounters())
        {
            attrs.Add(string.Format("{0}=\"{1}\"", p.Name, p.GetValue(this)));
        }
        List<string> list = new List<string>();
        foreach (ChengJiuInfo info in chengJiuList)
        {
            list.Add(info.Save());
        }
        return string.Format("<chengjiulist {0}>{1}</chengjiulist>", string.Join(" ", attrs), string.Join("", list));
    }

    public void Open(XmlElement elm)
    {
        // InitInfo runs first, so achievement types that the save lacks keep fresh entries.
        // GetAttribute returns an empty string for a missing attribute, and int.Parse then throws,
        // so every counter must be present in the file.
        InitInfo();
        foreach (PropertyInfo p in GetCounters())
        {
            p.SetValue(this, int.Parse(elm.GetAttribute(p.Name)));
        }
        foreach (XmlElement chengjiuElm in elm.ChildNodes)
        {
            ChengJiuInfo info = new ChengJiuInfo();
            info.Open(chengjiuElm);
            // Replaces the fresh entry for that type with the loaded one.
            chengJiuList[(int)info.ChengJiutype] = info;
        }
    }
}
