/// <summary>
/// 广告类型
/// </summary>
public enum AdsType
{
    AdsType_rewardVideo = 0,
}
