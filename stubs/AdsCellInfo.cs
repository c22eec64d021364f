// Stand-in for the ad SDK's slot (AdsCellInfo). There is no ad network here: a slot loads nothing
// and never reports ready. AdsManager.PlayAds already simulates a finished ad without it.
public class AdsCellInfo
{
    public delegate void MyDelegate(AdsCellInfo cellInfo, AdsState state);

    public MyDelegate myloadPlayEvent;

    private readonly AdsType adsType;
    private readonly string codeId;

    public AdsCellInfo(AdsType type, string codeId)
    {
        this.adsType = type;
        this.codeId = codeId;
    }

    public bool IsReday()
    {
        return false;
    }

    public void Ready()
    {
    }

    public void DisposeAds()
    {
    }
}
