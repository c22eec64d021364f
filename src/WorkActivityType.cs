/// <summary>
/// 工作活动：顺序与 worklactivity 表相同；activity_fish 是 activity_chifan 在 WorkUI 里的名字
/// </summary>
public enum WorkActivityType
{
    activity_chifan = 0,
    activity_fish = 0,
    activity_huilu = 1,
    activity_paimapi = 2,
    activity_nuliwork = 3,
    activity_lizhi = 4,
    activity_uplvl = 5,
}
