/// <summary>
/// 事件优先级：数值越大优先级越高
/// </summary>
public enum EventPriority
{
    very_low = 0,
    low = 1,
}
