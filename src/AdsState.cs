/// <summary>
/// 广告状态；AdsState_close 是播完关闭时的回报
/// </summary>
public enum AdsState
{
    AdsState_null = 0,
    AdsState_loadError = 1,
    AdsState_playOk = 2,
    AdsState_playError = 3,
    AdsState_close = 4,
}
