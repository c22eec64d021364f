/*
 * Holds everything about one person and serves both as the data behind list cells and as a unit of
 * the save file. Relationships are kept as id lists and resolved on each call through
 * Game.GameDataManager.PeopleM, so ids whose person is gone are skipped or give null. Every money
 * change goes through AddMoney, which also books it into a per-type bill for the current quarter.
 * JiDuEndSettlement handles wages, costs, growth and death once per quarter. Save writes one
 * <people> element, and Open reads it back field by field in an order the property setters
 * require.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Xml;
using System.Numerics;
using UnityEngine;

/// <summary>
/// 一个人：属性、家人、好感度、存款和帐单、工作、上学、怀孕、死亡和人生记录。
/// Sex 为 true 是女性。只由 PeoPleManager.GeneralPeopleInfo 创建。
/// </summary>
public class PeopleInfo : CellDataInfo
{
    private const int PeoAttrNum = 7;
    // 怀孕到出生的天数
    private const int HuaiYunDay = 270;

    /// <summary>
    /// Indexed by (int)PeoAttr; SetPeoAttr keeps each entry between 0 and GlobaleData.PeoAttrMax().
    /// </summary>
    private float[] peoAttr = new float[PeoAttrNum];
    private float learnLevel;
    private int nameId;
    private int dateOfBirth;
    /// <summary>
    /// Lifespan in days, fixed in the constructor or read from the save; the DateOfBirth setter
    /// adds it to get the expected death day.
    /// </summary>
    private int lifeDay;
    private int huaiYunPartnerId;
    private bool isSiShengZi;

    /// <summary>
    /// These lists hold ids, not objects, and are looked up in PeoPleManager on every use, so
    /// lookups of removed people give null or are skipped.
    /// </summary>
    private List<int> childrenList = new List<int>();
    private List<int> loverList = new List<int>();
    private List<int> oppositeSexList = new List<int>();
    private List<int> spouseList = new List<int>();
    // 自己对别人的好感度 0..100
    private Dictionary<int, int> cofDict = new Dictionary<int, int>();
    /// <summary>
    /// Holds one entry per BillType, summed by AddMoney until ResetBill clears it.
    /// </summary>
    private Dictionary<BillType, BillInfo> billList = new Dictionary<BillType, BillInfo>();
    private List<RecordInfo> recordList = new List<RecordInfo>();
    private WorkInfo workInfo = new WorkInfo();
    private SchoolInfo schoolInfo = new SchoolInfo();

    public PeopleInfo() : base()
    {
        // 寿命在78岁左右，最少40岁
        int lifeYear = (int)GlobaleData.NormalRand(78f, 8f);
        // A draw of 35.6 truncates to 35 and is raised to 40, giving 40 * YearNum days.
        lifeDay = Mathf.Max(40, lifeYear) * GlobaleData.YearNum;
        NameStr = string.Empty;
    }

    public int PeoPleID { get; set; }
    public bool Sex { get; set; }
    public int SurnameId { get; set; }

    /// <summary>
    /// 名字表里的名字；设置后不再用玩家输入的名字
    /// </summary>
    public int NameId
    {
        get => nameId;
        set
        {
            nameId = value;
            NameStr = string.Empty;
        }
    }

    /// <summary>
    /// 玩家输入的名字（不含姓）
    /// </summary>
    public string NameStr { get; set; }

    /// <summary>
    /// 出生日期；同时定下预计死亡日期
    /// </summary>
    public int DateOfBirth
    {
        get => dateOfBirth;
        set
        {
            dateOfBirth = value;
            // Setting the birth date overwrites any earlier DateOfYuJiDead, so any change to the
            // expected death day must be made after it.
            DateOfYuJiDead = value + lifeDay;
        }
    }

    // 0 表示还活着
    public int DateOfDead { get; private set; }
    public int DateOfYuJiDead { get; set; }
    public int FatherID { get; set; }
    public int MotherID { get; set; }
    public int SpouseID { get; set; }
    // 0 跟父母，1 跟父亲，2 跟母亲
    public int FollowID { get; set; }
    public PlaceType PlaceType { get; set; }
    public XueLiType XueLi { get; set; }
    public bool IsFinishLearn { get; set; }
    public bool IsActive { get; set; }
    public bool IsPlayerFamily { get; set; }
    public int MarryTime { get; set; }
    public int FuHuoCount { get; set; }
    public int HuaiYunEndTime { get; private set; }
    public int TotalChildNum { get; private set; }
    public int TotalLoverNum { get; private set; }
    public BigInteger Deposit { get; private set; }

    public static bool IsCanUse(PeopleInfo info)
    {
        // Usable means present (non-null) and alive.
        return info != null && !info.IsDead();
    }

    #region 名字
    public override string GetName()
    {
        // Surname from the surname table, followed by the typed name or the name-table entry.
        return PeopleName.GetSurName(SurnameId) + GetNamestr();
    }

    public string GetNamestr()
    {
        // A typed name wins; setting NameId clears it, so the name-table entry is used from then
        // on.
        if (NameStr != string.Empty)
        {
            return NameStr;
        }
        return PeopleName.GetName(Sex, NameId);
    }
    #endregion

    #region 年龄 生日 星座
    public int Age()
    {
        // A dead person's age freezes at the death day.
        int day = IsDead() ? DateOfDead : Game.GameDataManager.Day;
        return Age2(day);
    }

    public int Age2(int day)
    {
        // Counts whole years and is never negative: a birth day still in the future gives 0.
        return Mathf.Max(0, (day - DateOfBirth) / GlobaleData.YearNum);
    }

    /// <summary>
    /// 从出生的季度到 day 所在季度经过的季度数
    /// </summary>
    public int HaveBirthJiDu(int day)
    {
        int jiduday = GlobaleData.YearNum / 4;
        // Both days are made 0-based before dividing. For a 90-day quarter, birth day 100 and day
        // 200 give 199/90 - 99/90 = 2 - 1 = 1.
        return (day - 1) / jiduday - (DateOfBirth - 1) / jiduday;
    }

    public TimeInfo GetBirthInfo()
    {
        return GlobaleData.GetTimeInfo(DateOfBirth);
    }

    public bool IsThisJiDuBirth(int jidu)
    {
        return GetBirthInfo().jidu == jidu;
    }

    public XingZuo GetXingZuo()
    {
        return PeopleInfoEnum.GetXingZuo(DateOfBirth);
    }
    #endregion

    #region 属性 学习
    public float GetPeoAttr(PeoAttr attr)
    {
        return peoAttr[(int)attr];
    }

    public void SetPeoAttr(PeoAttr attr, float v)
    {
        // Clamped to 0..PeoAttrMax(), so adds and subtracts can't leave the range.
        v = Mathf.Max(0f, v);
        v = Mathf.Min(GlobaleData.PeoAttrMax(), v);
        peoAttr[(int)attr] = v;
    }

    public void AddPeoAttr(PeoAttr attr, int v)
    {
        SetPeoAttr(attr, GetPeoAttr(attr) + v);
    }

    public void AddPeoAttr(PeoAttrInfo info)
    {
        SetPeoAttr(info.peoAttr, GetPeoAttr(info.peoAttr) + info.num);
    }

    public void AddPeoAttr(List<PeoAttrInfo> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            AddPeoAttr(list[i]);
        }
    }

    public float GetLearnLevel()
    {
        return learnLevel;
    }

    public void SetLearnLevel(int lvl)
    {
        learnLevel = lvl;
    }

    public void AddLearnLevel(int v)
    {
        learnLevel += v;
    }

    public SchoolInfo GetSchoolInfo()
    {
        return schoolInfo;
    }
    #endregion

    #region 家人
    public PeopleInfo Father()
    {
        return Game.GameDataManager.PeopleM.GetPeopleInfo(FatherID);
    }

    public PeopleInfo Mother()
    {
        return Game.GameDataManager.PeopleM.GetPeopleInfo(MotherID);
    }

    public PeopleInfo Spouse()
    {
        return Game.GameDataManager.PeopleM.GetPeopleInfo(SpouseID);
    }

    public void AddSpouse(PeopleInfo spouse)
    {
        // Each spouse id is kept once, so GetSpouseNum counts distinct spouses ever added.
        if (!spouseList.Contains(spouse.PeoPleID))
        {
            spouseList.Add(spouse.PeoPleID);
        }
    }

    public int GetSpouseNum()
    {
        return spouseList.Count;
    }

    public void AddChildren(PeopleInfo child)
    {
        if (!childrenList.Contains(child.PeoPleID))
        {
            childrenList.Add(child.PeoPleID);
            // TotalChildNum only grows; RemoveChild shrinks the list but not this total.
            TotalChildNum++;
        }
    }

    public void RemoveChild(int peopleId)
    {
        childrenList.Remove(peopleId);
    }

    public int GetChildrenNum()
    {
        return childrenList.Count;
    }

    /// <summary>
    /// 把子女加到 list 后面，返回加入的个数；isHandleDead 为 true 时跳过去世的
    /// </summary>
    public int GetChildrenList(ref List<CellDataInfo> list, bool isHandleDead)
    {
        return AddPeopleList(childrenList, list, isHandleDead);
    }

    /// <summary>
    /// 私生子：出生时父母不是夫妻
    /// </summary>
    public bool IsSiShengZi()
    {
        return isSiShengZi;
    }

    /// <summary>
    /// 认识的异性（相亲对象）
    /// </summary>
    public void AddLovers(PeopleInfo p)
    {
        // Only records p as a known person of the opposite sex; unlike the int overload, it does
        // not make p a lover.
        AddOppositeSex(p);
    }

    /// <summary>
    /// 表白成功，成为恋人
    /// </summary>
    public void AddLovers(int peopleId)
    {
        if (!loverList.Contains(peopleId))
        {
            loverList.Add(peopleId);
            // Like TotalChildNum, this is a lifetime count that RemoveLover does not lower.
            TotalLoverNum++;
        }
    }

    public bool IsLovers(int peopleId)
    {
        return loverList.Contains(peopleId);
    }

    public void RemoveLover(int peopleId)
    {
        loverList.Remove(peopleId);
    }

    public void GetLoverList(ref List<PeopleInfo> list)
    {
        for (int i = 0; i < loverList.Count; i++)
        {
            PeopleInfo info = Game.GameDataManager.PeopleM.GetPeopleInfo(loverList[i]);
            // Missing or dead lovers are left out.
            if (IsCanUse(info))
            {
                list.Add(info);
            }
        }
    }

    public void AddOppositeSex(PeopleInfo p)
    {
        if (!oppositeSexList.Contains(p.PeoPleID))
        {
            oppositeSexList.Add(p.PeoPleID);
        }
    }

    public void GetOppositeSexList(ref List<CellDataInfo> list)
    {
        AddPeopleList(oppositeSexList, list, false);
    }

    private static int AddPeopleList(List<int> ids, List<CellDataInfo> list, bool isHandleDead)
    {
        int added = 0;
        for (int i = 0; i < ids.Count; i++)
        {
            PeopleInfo info = Game.GameDataManager.PeopleM.GetPeopleInfo(ids[i]);
            // Unknown ids are always skipped, and dead people only when isHandleDead is true.
            // Returns the number added by this call.
            if (info != null && !(isHandleDead && info.IsDead()))
            {
                list.Add(info);
                added++;
            }
        }
        return added;
    }

    public int GetCof(PeopleInfo other)
    {
        int cof;
        // No entry means 0.
        cofDict.TryGetValue(other.PeoPleID, out cof);
        return cof;
    }

    public void AddCof(PeopleInfo other, int v)
    {
        // Clamped to 0..100: 90 + 60 gives 100, and 3 - 5 gives 0.
        int cof = GetCof(other) + v;
        cof = Mathf.Max(0, cof);
        cof = Mathf.Min(100, cof);
        cofDict[other.PeoPleID] = cof;
    }
    #endregion

    #region 钱
    public void SetInitDeposit(BigInteger v)
    {
        // Sets the balance directly, with no bill entry.
        Deposit = v;
    }

    /// <summary>
    /// 存款加减 v，并记到本季度的帐单上：支出类帐单记花掉的钱，收入类记挣到的钱
    /// </summary>
    public void AddMoney(BigInteger v, BillType type)
    {
        Deposit += v;
        // Deposit is a BigInteger, but the bill amount is cast to long.
        long money = (long)v;
        // Expense types are stored as positive spending. Paying 1800 as BillType_naifen arrives as
        // -1800 and is booked as +1800; income types keep their sign.
        if (type == BillType.BillType_dailylife || type == BillType.BillType_xuefei || type == BillType.BillType_naifen)
        {
            money = -money;
        }
        // The entry is read, changed and stored back under its type, so calls with the same type
        // add up within the quarter.
        BillInfo info;
        billList.TryGetValue(type, out info);
        info.billtype = type;
        info.money += money;
        billList[type] = info;
    }

    public Dictionary<BillType, BillInfo> GetBillinfoList()
    {
        return billList;
    }

    public void ResetBill()
    {
        billList.Clear();
    }

    public WorkInfo GetWorkInfo()
    {
        return workInfo;
    }

    public long GetWages()
    {
        return workInfo.GetWages();
    }

    public void LeaveJob()
    {
        // Only the job type is set here.
        workInfo.Worktype = WorkType.Other_NoWork;
    }
    #endregion

    #region 怀孕 出生
    public void HuaiYunEvent(PeopleInfo partner, int day)
    {
        huaiYunPartnerId = partner.PeoPleID;
        // The pregnancy ends HuaiYunDay (270) days after day; the partner id is kept for
        // HuaiYunPartner.
        HuaiYunEndTime = day + HuaiYunDay;
    }

    public bool IsHuaiYun()
    {
        // 0 means not pregnant; DirBirthChild sets it back to 0.
        return 0 < HuaiYunEndTime;
    }

    public PeopleInfo HuaiYunPartner()
    {
        return Game.GameDataManager.PeopleM.GetPeopleInfo(huaiYunPartnerId);
    }

    /// <summary>
    /// 生下和 partner 的孩子：姓父亲的姓，先天属性来自父母，玩家家族的孩子还有基因加成
    /// </summary>
    public PeopleInfo DirBirthChild(PeopleInfo partner, int dateofbirth)
    {
        PeopleInfo child = Game.GameDataManager.PeopleM.GeneralPeopleInfo(true);
        // Must be set first, because GetGeneEffect returns 0 for anyone outside the player family
        // and every later gene bonus reads it on the child.
        child.IsPlayerFamily = IsPlayerFamily || partner.IsPlayerFamily;
        // 生女孩的几率 500‰，生女孩/生男孩基因各加减千分之几
        int girlRate = 500 + child.GetGeneEffect(GeneType.GeneType_birthgirl) - child.GetGeneEffect(GeneType.GeneType_birthboy);
        // Range(0,1000) gives 0..999, so a girlRate of 530 makes a girl in 530 of 1000 draws, and
        // 500 when no gene applies.
        child.Sex = UnityEngine.Random.Range(0, 1000) < girlRate;
        // The surname comes from partner, who is recorded as the father below.
        child.SurnameId = partner.SurnameId;
        child.NameId = PeopleName.RandomName(child.Sex);
        // The birth date is set before the lifespan bonus is added, since the setter resets
        // DateOfYuJiDead.
        child.DateOfBirth = dateofbirth;
        child.DateOfYuJiDead += child.GetGeneEffect(GeneType.GeneType_cs) * GlobaleData.YearNum;
        child.PlaceType = PlaceType;
        child.FatherID = partner.PeoPleID;
        child.MotherID = PeoPleID;
        // Decided from the mother's SpouseID at the time of birth.
        child.isSiShengZi = SpouseID != partner.PeoPleID;
        for (int i = 0; i < PeoAttrNum; i++)
        {
            PeoAttr attr = (PeoAttr)i;
            float mid = (GetPeoAttr(attr) + partner.GetPeoAttr(attr)) / 2f;
            // With parent values 80 and 60 the midpoint is 70, scaled to 28..49. The bonus from
            // the GeneType with the same index is added, then SetPeoAttr clamps the result.
            child.SetPeoAttr(attr, mid * UnityEngine.Random.Range(0.4f, 0.7f) + child.GetGeneEffect((GeneType)i));
        }
        // Both parents list the child, and each parent-child pair starts at 60 affection in both
        // directions.
        AddChildren(child);
        partner.AddChildren(child);
        AddCof(child, 60);
        partner.AddCof(child, 60);
        child.AddCof(this, 60);
        child.AddCof(partner, 60);
        // Ends the pregnancy, so IsHuaiYun turns false.
        HuaiYunEndTime = 0;
        return child;
    }

    private int GetGeneEffect(GeneType type)
    {
        if (!IsPlayerFamily)
        {
            return 0;
        }
        GeneInfo gene = Game.GameDataManager.FamilyM.GetGeneInfo(type);
        // Locked or missing genes give no bonus.
        if (gene == null || !gene.IsUnLock)
        {
            return 0;
        }
        return gene.GetEffectValue();
    }
    #endregion

    #region 死亡 记录
    public bool IsDead()
    {
        return 0 < DateOfDead;
    }

    /// <summary>
    /// 0 表示复活
    /// </summary>
    public void SetDead(int day)
    {
        // Only DateOfDead changes, so other fields stay as they were at death.
        DateOfDead = day;
    }

    /// <summary>
    /// 身后事：存款平分给在世的子女
    /// </summary>
    public void DeadHandle()
    {
        List<CellDataInfo> children = new List<CellDataInfo>();
        // Only living children share (true skips the dead); with none, the deposit stays where it
        // is.
        int childNum = GetChildrenList(ref children, true);
        if (childNum == 0)
        {
            return;
        }
        // Integer division: 1000 over 3 children gives 333 each and leaves 1 with the deceased.
        BigInteger share = Deposit / childNum;
        for (int i = 0; i < childNum; i++)
        {
            ((PeopleInfo)children[i]).AddMoney(share, BillType.BillType_othershouru);
            // Both sides of each transfer are booked as BillType_othershouru.
            AddMoney(-share, BillType.BillType_othershouru);
        }
    }

    public void AddRecord(RecordInfo info)
    {
        recordList.Add(info);
    }

    public void GetRecordInfo(ref List<RecordInfo> list)
    {
        list.AddRange(recordList);
    }
    #endregion

    /// <summary>
    /// 季度结算：工资、生活开销、孩子的奶粉钱、学费、成长，过了预计的日子就在结算这天去世
    /// </summary>
    public void JiDuEndSettlement(int day)
    {
        // The dead are skipped, so a death ends all further settlement for this person.
        if (IsDead())
        {
            return;
        }
        int age = Age2(day);
        long wages = GetWages();
        if (0 < wages)
        {
            // Three times the GetWages figure is paid each quarter.
            AddMoney(wages * 3, BillType.BillType_wages);
        }
        // Adults pay their own living costs and school fees; minors have their costs paid by their
        // parents and grow instead.
        if (GlobaleData.GetAdultAge() <= age)
        {
            // 成年人每月生活开销 1200 加上三成工资
            long living = (1200 + wages * 3 / 10) * 3 / 100 * 100;
            // Rounded down to hundreds. Wages of 4333 give 4333*3/10 = 1299, then (1200+1299)*3 =
            // 7497, then /100*100 = 7400.
            AddMoney(-living, BillType.BillType_dailylife);
            AddMoney(-schoolInfo.GetXueFei(), BillType.BillType_xuefei);
        }
        else
        {
            // BillType_naifen of 1800 is charged each quarter only under age 3.
            if (age < 3)
            {
                PayByParents(1800, BillType.BillType_naifen);
            }
            PayByParents(schoolInfo.GetXueFei(), BillType.BillType_xuefei);
            // 成长：每季度一项属性 +1
            AddPeoAttr((PeoAttr)UnityEngine.Random.Range(0, PeoAttrNum), 1);
        }
        // Death is checked only here, so it falls on the first settlement day on or after
        // DateOfYuJiDead rather than on that exact day.
        if (DateOfYuJiDead <= day)
        {
            SetDead(day);
            if (IsPlayerFamily)
            {
                // Only deaths in the player family are reported; Age() now uses the death day.
                Game.GameDataManager.AddReport(string.Format(LgManager.GetLgById(450), GetName(), Age()), 0);
            }
        }
    }

    /// <summary>
    /// 未成年人的开销由在世的父母平摊，没有父母就自己出
    /// </summary>
    private void PayByParents(long money, BillType type)
    {
        // Zero or negative amounts are ignored.
        if (money <= 0)
        {
            return;
        }
        List<PeopleInfo> parents = new List<PeopleInfo>();
        // Parents come from FamilyManager.GetParentsList called with true; if none are returned,
        // the child pays itself.
        FamilyManager.GetParentsList(ref parents, this, true);
        if (parents.Count == 0)
        {
            AddMoney(-money, type);
            return;
        }
        for (int i = 0; i < parents.Count; i++)
        {
            // Split with integer division, so 1001 over two parents is 500 each.
            parents[i].AddMoney(-money / parents.Count, type);
        }
    }

    #region 存档
    public static string ListToString(string elmName, List<int> list)
    {
        // Ids are joined by commas inside one element, e.g. <children>3,7</children>; an empty
        // list gives an empty element.
        return string.Format("<{0}>{1}</{0}>", elmName, string.Join(",", list));
    }

    public static void StringToList(XmlNode node, ref List<int> list)
    {
        list.Clear();
        // A missing node or empty text leaves the list empty, matching what ListToString writes
        // for an empty list.
        if (node == null || node.InnerText == string.Empty)
        {
            return;
        }
        foreach (string str in node.InnerText.Split(','))
        {
            list.Add(int.Parse(str));
        }
    }

    public override string Save()
    {
        List<string> attrs = new List<string>();
        for (int i = 0; i < PeoAttrNum; i++)
        {
            // Invariant culture keeps the decimal point the same in every locale, so Open can
            // parse it back.
            attrs.Add(peoAttr[i].ToString(CultureInfo.InvariantCulture));
        }
        List<string> cofs = new List<string>();
        foreach (KeyValuePair<int, int> kv in cofDict)
        {
            // Affection is written as id:value pairs joined by commas.
            cofs.Add(kv.Key + ":" + kv.Value);
        }
        List<string> records = new List<string>();
        foreach (RecordInfo record in recordList)
        {
            records.Add(record.Save());
        }
        // Booleans are written as 1 and 0. The typed name is XML-escaped because it is free text
        // inside an attribute.
        string head = string.Format(
            "id=\"{0}\" sex=\"{1}\" surname=\"{2}\" name=\"{3}\" namestr=\"{4}\" birth=\"{5}\" dead=\"{6}\" yujidead=\"{7}\" life=\"{8}\" " +
            "father=\"{9}\" mother=\"{10}\" spouse=\"{11}\" follow=\"{12}\" place=\"{13}\" xueli=\"{14}\" learn=\"{15}\" finishlearn=\"{16}\" " +
            "active=\"{17}\" playerfamily=\"{18}\" marry=\"{19}\" fuhuo=\"{20}\" huaiyun=\"{21}\" huaiyunpartner=\"{22}\" sishengzi=\"{23}\" " +
            "totalchild=\"{24}\" totallover=\"{25}\" deposit=\"{26}\" attr=\"{27}\" cof=\"{28}\"",
            PeoPleID, Sex ? 1 : 0, SurnameId, nameId, SecurityElement.Escape(NameStr), DateOfBirth, DateOfDead, DateOfYuJiDead, lifeDay,
            FatherID, MotherID, SpouseID, FollowID, (int)PlaceType, (int)XueLi, learnLevel.ToString(CultureInfo.InvariantCulture), IsFinishLearn ? 1 : 0,
            IsActive ? 1 : 0, IsPlayerFamily ? 1 : 0, MarryTime, FuHuoCount, HuaiYunEndTime, huaiYunPartnerId, isSiShengZi ? 1 : 0,
            TotalChildNum, TotalLoverNum, Deposit, string.Join(",", attrs), string.Join(",", cofs));
        // Id lists, work and records are child elements that Open finds by name.
        return string.Format("<people {0}>\n{1}\n{2}\n{3}\n{4}\n{5}\n<recordlist>{6}</recordlist>\n</people>", head,
            ListToString("children", childrenList), ListToString("lovers", loverList), ListToString("oppositesex", oppositeSexList),
            ListToString("spouses", spouseList), workInfo.Save(), string.Join("", records));
    }

    public override void Open(XmlElement elm)
    {
        PeoPleID = GetInt(elm, "id");
        Sex = GetInt(elm, "sex") == 1;
        SurnameId = GetInt(elm, "surname");
        // NameId is read before NameStr because its setter clears NameStr, which would wipe the
        // loaded typed name.
        NameId = GetInt(elm, "name");
        NameStr = elm.GetAttribute("namestr");
        // lifeDay is read before DateOfBirth and yujidead after it, because the birth setter
        // computes DateOfYuJiDead from lifeDay and would overwrite the saved value.
        lifeDay = GetInt(elm, "life");
        DateOfBirth = GetInt(elm, "birth");
        DateOfDead = GetInt(elm, "dead");
        DateOfYuJiDead = GetInt(elm, "yujidead");
        FatherID = GetInt(elm, "father");
        MotherID = GetInt(elm, "mother");
        SpouseID = GetInt(elm, "spouse");
        FollowID = GetInt(elm, "follow");
        PlaceType = (PlaceType)GetInt(elm, "place");
        XueLi = (XueLiType)GetInt(elm, "xueli");
        learnLevel = float.Parse(elm.GetAttribute("learn"), CultureInfo.InvariantCulture);
        IsFinishLearn = GetInt(elm, "finishlearn") == 1;
        IsActive = GetInt(elm, "active") == 1;
        IsPlayerFamily = GetInt(elm, "playerfamily") == 1;
        MarryTime = GetInt(elm, "marry");
        FuHuoCount = GetInt(elm, "fuhuo");
        HuaiYunEndTime = GetInt(elm, "huaiyun");
        huaiYunPartnerId = GetInt(elm, "huaiyunpartner");
        isSiShengZi = GetInt(elm, "sishengzi") == 1;
        TotalChildNum = GetInt(elm, "totalchild");
        TotalLoverNum = GetInt(elm, "totallover");
        // Parsed as BigInteger, matching how Save writes Deposit.
        Deposit = BigInteger.Parse(elm.GetAttribute("deposit"));
        string[] attrs = elm.GetAttribute("attr").Split(',');
        for (int i = 0; i < PeoAttrNum; i++)
        {
            peoAttr[i] = float.Parse(attrs[i], CultureInfo.InvariantCulture);
        }
        // Cleared first so that loading into a used object doesn't keep old entries.
        cofDict.Clear();
        string cof = elm.GetAttribute("cof");
        if (cof != string.Empty)
        {
            foreach (string kv in cof.Split(','))
            {
                string[] pair = kv.Split(':');
                cofDict[int.Parse(pair[0])] = int.Parse(pair[1]);
            }
        }
        StringToList(elm.SelectSingleNode("children"), ref childrenList);
        StringToList(elm.SelectSingleNode("lovers"), ref loverList);
        StringToList(elm.SelectSingleNode("oppositesex"), ref oppositeSexList);
        StringToList(elm.SelectSingleNode("spouses"), ref spouseList);
        workInfo.Open((XmlElement)elm.SelectSingleNode("work"));
        recordList.Clear();
        // The recordlist element must exist; each of its children becomes a RecordInfo.
        foreach (XmlElement recordElm in elm.SelectSingleNode("recordlist").ChildNodes)
        {
            RecordInfo record = new RecordInfo();
            record.Open(recordElm);
            recordList.Add(record);
        }
    }

    private static int GetInt(XmlElement elm, string name)
    {
        // Every attribute is required: a missing one reads as an empty string, which int.Parse
        // rejects.
        return int.Parse(elm.GetAttribute(name));
    }
    #endregion
}
