/*
 * Drives a settings panel that shows the game version, checks a typed key code against a
 * fixed-length format, and shows the server's reply for it. It also routes confirmation popups for
 * ending the character's life, returning to the main menu and quitting. Each of these actions goes
 * through Game.Instance.PopBox, whose onClickEvent callback receives the pressed button's index,
 * and the callbacks act only on index 0. Ending a life also passes through an ad, with
 * PlayAds_EndLife as its completion step. Init hides the panel and Show reveals it and resets the
 * key input.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SetUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    private Text versionText;
    [SerializeField]
    private GameObject cdkNode;
    [SerializeField]
    private InputField cdkInputfield;
    [SerializeField]
    private Text cdkText;
    [SerializeField]
    private GameObject endlifeNode;

    public void SetCDKISShow(bool b)
    {
        cdkNode.SetActive(b);
    }

    /// <summary>
    /// The input length must equal the three-character prefix length plus GlobaleData.CDKLength();
    /// for a code length of 8, only 11-character input passes. The prefix characters are skipped,
    /// not compared, and the characters after them form the key passed to GetServerStr, whose
    /// result becomes the status text.
    /// </summary>
    public void CDKSureClick()
    {
        string inputkey = cdkInputfield.text;
        string str = "cdk";
        int strLength = str.Length;
        int cdkLength = GlobaleData.CDKLength();
        int count = strLength + cdkLength;
        if (count != inputkey.Length)
        {
            cdkText.text = "error";
            return;
        }
        string key = string.Empty;
        for (int a = strLength; a < count; ++a)
        {
            key += inputkey[a];
        }

        Debug.Log("input key = " + key);
        string str1 = GlobaleData.GetServerStr(key);
        cdkText.text = str1;
    }

    public void Init()
    {
        Hide();
    }

    /// <summary>
    /// Every opening refreshes the version text and clears the key field and status.
    /// SetAsLastSibling moves the panel to the end of its parent's children so it draws above its
    /// siblings.
    /// </summary>
    public void Show()
    {
        transform.gameObject.SetActive(true);
        transform.SetAsLastSibling();
        versionText.text = GlobaleData.GetGameVersion();
        cdkInputfield.text = string.Empty;
        cdkText.text = "input key";
    }

    /// <summary>
    /// Minimum character age for ending a life; EndLifeClick formats it into the popup text and
    /// EndLifeBoxClick checks against it, so both use the same value.
    /// </summary>
    public int AgeLimit()
    {
        return 10;
    }

    public void EndLifeClick()
    {
        PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
        {
            popinfo.btnTitle[0] = LgManager.GetLgById(10);
            popinfo.btnTitle[1] = LgManager.GetLgById(94);
            popinfo.title = string.Empty;
            popinfo.des = string.Format(LgManager.GetLgById(425), AgeLimit());
            popinfo.isReport = false;
            popinfo.onClickEvent = EndLifeBoxClick;
        }
        Game.Instance.PopBox.Show(popinfo);
    }

    /// <summary>
    /// Only button 0 acts. A character younger than AgeLimit gets an error message and the method
    /// returns 1; otherwise an ad plays with PlayAds_EndLife as its callback, and the method
    /// returns 0.
    /// </summary>
    public int EndLifeBoxClick(int type)
    {
        if (type == 0)
        {
            PeopleInfo pinfo = Game.GameDataManager.GetSelfInfo();
            int age = pinfo.Age();
            if (age < AgeLimit())
            {
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(426), LogType.LogType_error);
                return 1;
            }

            PalyAdsInfo  info = new PalyAdsInfo();
            info.palyAdsCallBack = PlayAds_EndLife;
            AdsManager.Instance.PlayAds(info);
        }
        return 0;
    }

    public void PlayAds_EndLife(PalyAdsInfo info)
    {
        PeopleInfo pinfo = Game.GameDataManager.GetSelfInfo();
        // The IsDead guard keeps an already recorded death day from being overwritten.
        if(pinfo.IsDead() == false)
        {
            pinfo.SetDead(Game.GameDataManager.Day);
        }
        // The popup and this panel are closed before the game info refresh and the death screen
        // are shown.
        Game.Instance.PopBox.Hide();
        Hide();
        Game.Instance.UpdateInfo();
        Game.Instance.DeathUI.Show();
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    public void BackClick()
    {
        Hide();
    }

    public void BackMainClick ()
    {
        PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
        {
            popinfo.des = string.Format(LgManager.GetLgById(161), LgManager.GetLgById(159));
            popinfo.title = LgManager.GetLgById(64);
            popinfo.btnTitle[0] = LgManager.GetLgById(10);
            popinfo.btnTitle[2] = string.Empty;
            popinfo.isReport = false;
            popinfo.isShowClose = true;
            popinfo.onClickEvent = BackMain;
        }
        Game.Instance.PopBox.Show(popinfo);
    }

    public void EndGameClick()
    {
        PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
        {
            popinfo.des = string.Format(LgManager.GetLgById(161), LgManager.GetLgById(160));
            popinfo.title = LgManager.GetLgById(64);
            popinfo.btnTitle[0] = LgManager.GetLgById(10);
            popinfo.isReport = false;
            popinfo.isShowClose = true;
            popinfo.onClickEvent = EndGame;
        }
        Game.Instance.PopBox.Show(popinfo);
    }

    /// <summary>
    /// Both exit callbacks save the game first, so progress is written before the main menu loads
    /// or the application quits.
    /// </summary>
    public int BackMain(int type)
    {
        if (type == 0)
        {
            Game.GameDataManager.SaveGame();
            Game.Instance.BackToMainUI();
        }
        return 0;
    }

    public int EndGame(int type)
    {
        if (type == 0)
        {
            Game.GameDataManager.SaveGame();
            GlobaleData.QuitGame();
        }
        return 0;
    }

    /// <summary>
    /// Maps the platform type to a store page address; a type that is not listed keeps the initial
    /// value, which equals the first case's address.
    /// </summary>
    static public string GetGameUrl(MyPlatformType type)
    {
        string url = "https://www.taptap.com/app/215664";
        switch(type)
        {
            case MyPlatformType.Platform_Tap:
                {
                    url = "https://www.taptap.com/app/215664";
                }
                break;
            case MyPlatformType.Platform_Ios:
                {
                    url = "https://apps.apple.com/cn/app/id1565663801";
                }
                break;
            case MyPlatformType.Platform_haouyou:
                {
                    url = "https://www.3839.com/a/133681.htm";
                }
                break;
            case MyPlatformType.Platform_4399:
                {
                    url = "http://a.4399.cn/game-id-197075.html";
                }
                break;
            default:
                break;
        }

        return url;
    }

    /// <summary>
    /// Uses the platform type of the running game instance.
    /// </summary>
    public void GameClick()
    {
        Application.OpenURL(GetGameUrl(Game.Instance.PlatformType));
    }
}
