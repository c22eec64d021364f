/// <summary>
/// 角色属性：情商 智商 颜值 良心 健康 名声 心情，顺序与 peoAttrname 表相同
/// </summary>
public enum PeoAttr
{
    PeoAttr_qs = 0,
    PeoAttr_zs = 1,
    PeoAttr_yz = 2,
    PeoAttr_lx = 3,
    PeoAttr_jk = 4,
    PeoAttr_ms = 5,
    PeoAttr_xq = 6,
}
