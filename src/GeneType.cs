/// <summary>
/// 基因类型：顺序与 geneinfoarr 表相同，4 是健康基因；0..6 是外貌类，7 是长寿
/// </summary>
public enum GeneType
{
    GeneType_qs = 0,
    GeneType_zs = 1,
    GeneType_yz = 2,
    GeneType_lx = 3,
    GeneType_jk = 4,
    GeneType_ms = 5,
    GeneType_xq = 6,
    GeneType_cs = 7,
    GeneType_birthgirl = 8,
    GeneType_birthboy = 9,
    /// <summary>
    /// The seven birth_N values are consecutive, so GeneType_birth_2 + (n - 2) gives the gene for n
    /// children, which GetBirthNum relies on.
    /// </summary>
    GeneType_birth_2 = 10,
    GeneType_birth_3 = 11,
    GeneType_birth_4 = 12,
    GeneType_birth_5 = 13,
    GeneType_birth_6 = 14,
    GeneType_birth_7 = 15,
    GeneType_birth_8 = 16,
}
