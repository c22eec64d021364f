/// <summary>
/// 运动类型：顺序与 yunDongType 表、ChengJiuType 51..58、WorkTermType 11..18、WorkType 25..32 相同
/// </summary>
public enum YunDongType
{
    YunDongType_paobu = 0,
    YunDongType_xiangqi = 1,
    YunDongType_weiqi = 2,
    YunDongType_wushu = 3,
    YunDongType_pingpang = 4,
    YunDongType_yujia = 5,
    YunDongType_puke = 6,
    YunDongType_majiang = 7,
}
