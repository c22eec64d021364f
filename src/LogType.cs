/// <summary>
/// 提示类型
/// </summary>
public enum LogType
{
    LogType_good = 0,
    LogType_error = 1,
}
