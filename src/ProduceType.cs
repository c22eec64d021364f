/// <summary>
/// 公司类型：0..9，顺序与 ProduceName 表相同
/// </summary>
public enum ProduceType
{
    ProduceType_0 = 0,
}
