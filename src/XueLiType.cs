/// <summary>
/// 学历：数值等于已读完的学校数
/// </summary>
public enum XueLiType
{
    /// <summary>
    /// WorkInfo compares these values numerically against its minimum-education table.
    /// </summary>
    XueLi_null = 0,
    XueLi_youeryuan = 1,
    XueLi_xiaoxue = 2,
    XueLi_chuzhong = 3,
    XueLi_gaozhong = 4,
    XueLi_daxue = 5,
}
