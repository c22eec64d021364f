/// <summary>
/// 星座：顺序与 xingzuoname 表、GetXingZuo 的日期表、ChengJiuType 62..73 相同
/// </summary>
public enum XingZuo
{
    /// <summary>
    /// The values run 0..11 with no gaps, so each member can index a 12-entry table directly.
    /// </summary>
    XingZuo_shuiping = 0,
    XingZuo_shuangyu = 1,
    XingZuo_baiyang = 2,
    XingZuo_jinniu = 3,
    XingZuo_shuangzi = 4,
    XingZuo_juxie = 5,
    XingZuo_shizi = 6,
    XingZuo_chunv = 7,
    XingZuo_tiancheng = 8,
    XingZuo_tianxie = 9,
    XingZuo_sheshou = 10,
    XingZuo_mojie = 11,
}
