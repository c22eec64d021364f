/// <summary>
/// 时间信息：一年360天，一个月30天；jidu 1..4，jiduday 1..90，totalDay 是绝对天数
/// </summary>
public struct TimeInfo
{
    public int year;
    public int month;
    public int day;
    public int jidu;
    public int jiduday;
    public int totalDay;
}
