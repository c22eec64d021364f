/// <summary>
/// 帐单类型：顺序与 billType 表相同
/// </summary>
public enum BillType
{
    BillType_dailylife = 0,
    BillType_wages = 1,
    BillType_bonus = 2,
    BillType_xuefei = 3,
    BillType_othershouru = 4,
    BillType_naifen = 5,
}
