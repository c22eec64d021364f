/// <summary>
/// 学校类型：顺序与 schoolType 表相同；School_null 表示没有在上学
/// </summary>
public enum SchoolType
{
    School_null = -1,
    School_youeryuan = 0,
    School_xiaoxue = 1,
    School_chuzhong = 2,
    School_gaozhong = 3,
    School_daxue = 4,
}
