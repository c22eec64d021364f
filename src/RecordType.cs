/// <summary>
/// 人生记录类型
/// </summary>
public enum RecordType
{
    RecordType_school = 0,
}
