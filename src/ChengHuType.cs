/// <summary>
/// 称呼：数值是 chenghu 表的下标；made/pade 是亲生母亲/父亲，jiaren 是丈夫，dixiaqingren 用“知己”一栏
/// </summary>
public enum ChengHuType
{
    ChengHuType_null = -1,
    /// <summary>
    /// Shares value 0 with ChengHuType_pade, so code comparing values cannot tell the two apart;
    /// the same holds for other members with equal values.
    /// </summary>
    ChengHuType_father = 0,
    ChengHuType_pade = 0,
    ChengHuType_mother = 1,
    ChengHuType_made = 1,
    ChengHuType_jifu = 2,
    ChengHuType_jimu = 3,
    ChengHuType_gege = 4,
    ChengHuType_jiejie = 5,
    ChengHuType_didi = 6,
    ChengHuType_meimei = 7,
    /// <summary>
    /// The values jump from 7 to 12, and no member uses 8 through 11.
    /// </summary>
    ChengHuType_zilv = 12,
    ChengHuType_qizi = 13,
    ChengHuType_zhangfu = 14,
    ChengHuType_jiaren = 14,
    ChengHuType_sizilv = 15,
    ChengHuType_dixiaqingren = 16,
    ChengHuType_nanpengyou = 17,
    ChengHuType_nvpengyou = 18,
    ChengHuType_self = 19,
}
