/// <summary>
/// 一次激励广告的请求；播放结束后 AdsManager 调用 palyAdsCallBack
/// </summary>
public class PalyAdsInfo
{
    public delegate void MyDelegate(PalyAdsInfo info);

    public MyDelegate palyAdsCallBack;

    public bool isPlayOk;

    public AdsState asdState;

    /// <summary>
    /// A new request starts with isPlayOk false and asdState at AdsState_playOk.
    /// </summary>
    public PalyAdsInfo()
    {
        isPlayOk = false;
        asdState = AdsState.AdsState_playOk;
    }
}
