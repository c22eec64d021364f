/// <summary>
/// 工作类型：顺序与 workType 表相同；0 没有工作，1..24 普通工作，25..32 运动大师（YunDongType 顺序），33 unKonw
/// </summary>
public enum WorkType
{
    Other_NoWork = 0,
    WorkType_chushi = 1,
    WorkType_hushi = 8,
    WorkType_chengxuyuan = 13,
    Life_Entertainment_Drive = 34,
    Life_Entertainment_Shopping = 35,
}
