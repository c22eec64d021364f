/// <summary>
/// 工作条件类型：0..6 与 PeoAttr 相同，之后是 worktermtype 表的其余项；11..18 是运动水平（YunDongType 顺序）
/// </summary>
public enum WorkTermType
{
    WorkTermType_xueli = 7,
    WorkTermType_age = 8,
    WorkTermType_zhishi = 9,
    WorkTermType_manyidu = 10,
    WorkTermType_yundong = 11,
}
