/// <summary>
/// 一项季度帐单：支出类（日常生活、学费、奶粉钱）记花掉的钱，收入类记挣到的钱
/// </summary>
public struct BillInfo
{
    public BillType billtype;
    public long money;
}
