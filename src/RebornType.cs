/// <summary>
/// 重生方式：新的人生、继承子女、复活
/// </summary>
public enum RebornType
{
    RebornType_newlife = 0,
    RebornType_jicheng = 1,
    RebornType_fuhuo = 2,
}
