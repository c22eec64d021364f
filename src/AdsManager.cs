/*
 * Manages rewarded-video ad slots and the bookkeeping after a play. Start requests Android
 * permissions and builds one AdsCellInfo per slot id, wiring each cell's load and play reports to
 * AdsLoadPlayEvent. PlayAds stores the caller's PalyAdsInfo and goes straight to PlayAdsFinish.
 * For a successful play, PlayAdsFinish checks AdsEndHandle, raises the play counter, invokes the
 * caller's callback and logs any state other than playOk. PlayAdsFinish and the cell callbacks use
 * palyAdsInfo, so PlayAds must run before either reaches it.
 */
using UnityEngine;
using UnityEngine.Android;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.UI;


public class AdsManager : MonoBehaviour
{


    /// <summary>
    /// AdsEndHandle subtracts this reference time from the current time to measure how long a play
    /// took.
    /// </summary>
    private DateTime playAdsTime;
    /// <summary>
    /// The request being served. PlayAds sets it, and AdsLoadPlayEvent and PlayAdsFinish read and
    /// update it.
    /// </summary>
    private PalyAdsInfo palyAdsInfo;
    #region Params
    private string adsappid = "YOUR_ADS_APP_ID";/*内部测试包*/
    string[] codeIdStr = { "YOUR_AD_SLOT_ID_1", "YOUR_AD_SLOT_ID_2" };
    public static AdsManager Instance;
    List<AdsCellInfo> adsCellInfoList = new List<AdsCellInfo>();
    [SerializeField]
    public Text information;
    #endregion

    #region 模拟广告
    private void Awake()
    {
        // If another instance runs Awake later, it replaces this one as Instance.
        Instance = this;
    }


    public void DisposeAds()
    {
        for (int i = 0; i < adsCellInfoList.Count; i++)
        {
            var cellInfo = adsCellInfoList[i];
            cellInfo.DisposeAds();
        }
    }

    public static void GetPremission()
    {
        // Each permission is requested only if it is not already granted. Phone state is given by
        // its Android manifest name rather than a Permission constant.
        List<string> premissionList = new List<string>();
        premissionList.Add(Permission.ExternalStorageRead);
        premissionList.Add(Permission.ExternalStorageWrite);
        premissionList.Add(Permission.CoarseLocation);
        premissionList.Add("android.permission.READ_PHONE_STATE");
        for (int i = 0; i < premissionList.Count; i++)
        {
            if (!Permission.HasUserAuthorizedPermission(premissionList[i]))
            {
                Permission.RequestUserPermission(premissionList[i]);
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        GetPremission();
        var adsCount = codeIdStr.Length;
        for (int i = 0; i < adsCount; i++)
        {
            var cellInfo = new AdsCellInfo(AdsType.AdsType_rewardVideo, codeIdStr[i]);
            // Routes every load or play report from this cell to AdsLoadPlayEvent.
            cellInfo.myloadPlayEvent = new AdsCellInfo.MyDelegate(AdsLoadPlayEvent);
            adsCellInfoList.Add(cellInfo);
        }
        Debug.Log("init ads");
    }

    private void AdsLoadPlayEvent(AdsCellInfo cellInfo, AdsState state)
    {
        switch (state)
        {
            case AdsState.AdsState_null:

                break;
            case AdsState.AdsState_loadError:
                Debug.Log("！！！！加载广告错误");

                break;
            case AdsState.AdsState_playOk:
                palyAdsInfo.isPlayOk = true;
                palyAdsInfo.asdState = AdsState.AdsState_playOk;
                break;
            case AdsState.AdsState_playError:
                palyAdsInfo.asdState = AdsState.AdsState_playError;
                PlayAdsFinish();
                break;
            // Any other state re-readies the cell so it loads its next ad. If a play had already
            // succeeded, the request is first finished as playOk.
            default:
                if (palyAdsInfo.isPlayOk == true)
                {
                    //如果已经播放成功，就继续加载广告
                    palyAdsInfo.asdState = AdsState.AdsState_playOk;
                    PlayAdsFinish();
                }
                cellInfo.Ready();
                break;
        }
    }


    string GetMD5Hash(MD5 md5Hash, string input)
    {
        // Convert the input string to a byte array and compute the hash.
        byte[] data = md5Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));
        // Create a new Stringbuilder to collect the bytes
        // and create a string.
        StringBuilder sBuilder = new StringBuilder();
        // Loop through each byte of the hashed data 
        // and format each one as a hexadecimal string.
        for (int i = 0; i < data.Length; i++)
        {
            // "x2" gives two lowercase hex digits per byte, so a 16-byte MD5 digest becomes a
            // 32-character string.
            sBuilder.Append(data[i].ToString("x2"));
        }

        // Return the hexadecimal string.
        return sBuilder.ToString();
    }


    // Update is called once per frame
    void Update()
    {

    }
    public void Ready()
    {
        // Only cells that are not yet ready are asked to load, so ready cells keep their loaded
        // ad.
        for (int i = 0; i < adsCellInfoList.Count; i++)
        {
            var cellInfo = adsCellInfoList[i];
            if (cellInfo.IsReday() == false)
            {
                cellInfo.Ready();
            }
        }

    }

    public void CloseAds()
    {
        Debug.Log("closeAds");
        DisposeAds();
    }
    #endregion


    public void PlayAds(PalyAdsInfo info)
    {
        // No cell is played here. The outcome depends on the asdState already set in the passed
        // info.
        palyAdsInfo = info;
        palyAdsInfo.isPlayOk = true;
        PlayAdsFinish();
    }
    /// <summary>
    /// 当广告播放台达到一定次数后，如果时间过短加快就不给"
    /// </summary>
    /// <returns></returns>
    private bool AdsEndHandle()
    {
        // Returns false only when at least 20 plays are recorded and the elapsed time is 15 s or
        // less. For example, a count of 20 with 12 s is rejected, while a count of 19 with 5 s is
        // accepted. The int cast truncates, so 15.9 s counts as 15.
        int playAdscount = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();
        DateTime endAdsTime = DateTime.Now;
        var timeSpan = endAdsTime - playAdsTime;
        int timeTotalSeconds = (int)timeSpan.TotalSeconds;
        var tooShort = false;
        if (timeTotalSeconds <= 15)
        {
            tooShort = true;

        }
        //大于20次而且时间间隔小于15秒是无效的播放广告
        if (20 <= playAdscount && tooShort)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(394), LogType.LogType_error);
            Game.GameDataManager.AddReport(LgManager.GetLgById(393), 0);
            return false;
        }

        return true;

    }

    #region LoadPlayAds

    /// <summary>
    /// 接收广告结束的回调
    /// </summary>

    private void PlayAdsFinish()
    {
        // A rejected play returns before the callback, so the caller is not notified. The count is
        // raised after the check, so the check sees the total before this play.
        if (palyAdsInfo.asdState == AdsState.AdsState_playOk)
        {
            //进行增加广告播放次数
            var result = AdsEndHandle();
            if (result == false)
            {
                return;
            }
            Game.GameDataManager.ChengJiuM.PlayAdsCount += 1;
        }
        // The callback runs for failed states as well as successful ones.
        if (palyAdsInfo.palyAdsCallBack != null)
        {

            palyAdsInfo.palyAdsCallBack.Invoke(palyAdsInfo);
        }

        //显示广告的状态
        if (palyAdsInfo.asdState != AdsState.AdsState_playOk)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetPlayAdsLog(palyAdsInfo.asdState), LogType.LogType_error);
        }


    }



    #endregion
}
