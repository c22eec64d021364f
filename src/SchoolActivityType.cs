/// <summary>
/// 学校活动：按位置查 schoolactivity 表，共19行
/// </summary>
public enum SchoolActivityType
{
    /// <summary>
    /// Values are positions in the schoolactivity table, so reordering members changes which row
    /// each one refers to.
    /// </summary>
    activity_study = 0,
    activity_paiyipai = 1,
    activity_dahuilang = 2,
    activity_dunluobo = 3,
    activity_laoyinxiaoji = 4,
    activity_mutouren = 5,
    activity_zuomicang = 6,
    activity_diushoujuan = 7,
    activity_paomeizi = 8,
    activity_paoshuaige = 9,
    activity_tiaosheng = 10,
}
