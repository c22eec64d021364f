/// <summary>
/// 当前工作可做的一项活动
/// </summary>
public class WorkActivityInfo : CellDataInfo
{
    /** 每项活动消耗的体力，下标是 WorkActivityType */
    private static int[] needTiLi = new int[] { 20, 15, 10, 25, 0, 30 };

    public WorkActivityInfo() : base()
    {
    }

    public WorkActivityType ActivityType { get; set; }

    public override string GetName()
    {
        return PeopleInfoEnum.GetWorkActivity(ActivityType).name;
    }

    public string GetDes()
    {
        return PeopleInfoEnum.GetWorkActivity(ActivityType).des;
    }

    public int GetNeedTiLi()
    {
        // Indexes needTiLi by the enum value, so activity_chifan (0) costs 20 and activity_uplvl
        // (5) costs 30; a value outside 0..5 throws IndexOutOfRangeException.
        return needTiLi[(int)ActivityType];
    }

    /// <summary>
    /// 请吃饭花五分之一月薪，送礼花半个月薪，其余不花钱
    /// </summary>
    public long GetNeedMoney(long wages)
    {
        if (ActivityType == WorkActivityType.activity_chifan)
        {
            // Integer division truncates: wages 4,999 gives 999 for a meal and 2,499 for a gift.
            return wages / 5;
        }
        if (ActivityType == WorkActivityType.activity_huilu)
        {
            return wages / 2;
        }
        return 0;
    }
}
