/*
 * Drives the main screen for the player's own person. It fills the name, age, deposit and date
 * texts, decides which feature entry nodes are visible, and sends button clicks to other screens
 * reached through Game.Instance. Init must run before Show, because Show scrolls the ScrollRect
 * that Init looks up. UpdatePeopleInfo is the central refresh; it reads the current self person
 * and game day again on every call. Rebirth is a chain of popups: a three-way choice, then a
 * confirm box or a child list, then an ad, and only the ad callback calls RebornEvent to change
 * game state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FuncUI : MonoBehaviour, IUIManager
{

    [SerializeField] private Text nametext;
    [SerializeField] private Image xingzuo;
    [SerializeField] private Text agetext;
    [SerializeField] private Text tilitext;
    [SerializeField] private Text selfDeposittext;
    [SerializeField] private Text homeDeposittext;

    private Transform topNode;
    private Transform uiNode;
    private Transform downNode;
    /// <summary>
    /// Overlay whose active state follows Game.TurnBased.IsBegin through UpdateLockState.
    /// </summary>
    [SerializeField] private Transform lockNode;

    [SerializeField] private ReportList repostlist;
    [SerializeField] private PeoAttrNode peoAttNode;
    /// <summary>
    /// The entry nodes from here to rebornNode, plus nextBtn, get their active state only from
    /// UpdatePeopleInfo, so changing any of them means editing all three branches there.
    /// </summary>
    [SerializeField] private Transform jiazuNode;
    [SerializeField] private Transform schoolNode;
    [SerializeField] private Transform workNode;
    [SerializeField] private Transform xiangQinNode;
    [SerializeField] private Transform yundongNode;
    [SerializeField] private Transform fangchangNode;
    [SerializeField] private Transform chanyeNode;
    [SerializeField] private Transform jiyinNode;
    [SerializeField] private Transform homeNode;
    [SerializeField] private Transform lingyangNode;
    [SerializeField] private Transform zhuanJiNode;
    [SerializeField] private Transform setNode;
    [SerializeField] private Transform chengJiuNode;
    [SerializeField] private Transform rebornNode;
    [SerializeField] private Button nextBtn;

    [SerializeField] private Text timeText;

    /// <summary>
    /// Child picked in the inheritance list by JiCheng_DateCellClick. RebornEvent reads it later,
    /// after the ad finishes, so it must still hold that pick when the ad callback runs.
    /// </summary>
    private PeopleInfo jichengZilv;

    /// <summary>
    /// Taken from the "ui" child in Init. Show resets its scroll position every time the screen
    /// opens.
    /// </summary>
    ScrollRect uirect;

    public FuncUI()
    {

    }

    /// <summary>
    /// Looks up the three layout children by name, then initialises the report list and the
    /// attribute panel. If "ui" has no ScrollRect, uirect stays null and Show fails when it sets
    /// the scroll position.
    /// </summary>
    public void Init()
    {

        topNode = transform.Find("top");
        uiNode = transform.Find("ui");
        downNode = transform.Find("down");

        uirect = uiNode.GetComponent<ScrollRect>();

        repostlist.Init();

        peoAttNode.Init();
    }

    public void UpdateLockState()
    {
        SetLockState(Game.TurnBased.IsBegin);
    }

    void UpdatePeoAttr()
    {
        PeopleInfo selfPerson = Game.GameDataManager.GetSelfInfo();
        if (selfPerson != null)
        {
            peoAttNode.UpdatePeoAttr(selfPerson);
        }
    }

    private void SetLockState(bool islock)
    {
        lockNode.gameObject.SetActive(islock);
    }

    /// <summary>
    /// Returns before activating anything when there is no self person, so the screen keeps
    /// whatever visibility it had. Otherwise it refreshes the report list, activates the screen,
    /// scrolls to normalized (0,0), which is the bottom-left of the scroll content, then updates
    /// the lock overlay and all person fields.
    /// </summary>
    public void Show()
    {
        PeopleInfo peo = Game.GameDataManager.GetSelfInfo();
        if (peo == null)
        {
            return;
        }

        UpdateReport();
    
        transform.gameObject.SetActive(true);

        uirect.normalizedPosition = new Vector2(0f, 0f);

        UpdateLockState();

        UpdatePeopleInfo();

        
    }

    public void UpdateReport()
    {
        repostlist.UpdateReport();
    }

    /// <summary>
    /// Hides or shows only the "ui" and "down" parts; topNode is left untouched.
    /// </summary>
    public void SetUIState(bool b)
    {
        uiNode.gameObject.SetActive(b);
        downNode.gameObject.SetActive(b);
    }


    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reads the person from FamilyM.SelfInfo, while UpdatePeoAttr reads GetSelfInfo separately, so
    /// both sources are expected to refer to the same person.
    /// </summary>
    public void UpdatePeopleInfo()
    {
        FamilyManager family = Game.GameDataManager.FamilyM;
        PeopleInfo selfPerson = family.SelfInfo;
        if (selfPerson == null)
        {
            return;
        }
        UpdatePeoAttr();
        TimeInfo info = Game.GameDataManager.GetTimeInfo();
        timeText.text = string.Format(LgManager.GetLgById(33), info.year, info.month, info.day);
        string fastTxt = string.Format("{0} {1}", selfPerson.GetName(), LgManager.GetSexSymbol(selfPerson.Sex));
        nametext.text = LgManager.GetKeyValue(LgManager.GetLgById(27), fastTxt);

        agetext.text = LgManager.GetKeyValue(LgManager.GetLgById(4), selfPerson.Age().ToString());
        Sprite xzSprite = Resources.Load(PeopleInfoEnum.GetXZFile(selfPerson.GetXingZuo()), typeof(Sprite)) as Sprite;
        xingzuo.sprite = xzSprite;

        tilitext.text = LgManager.GetKeyValue(LgManager.GetLgById(119), ((int)selfPerson.GetLearnLevel()).ToString());

        // Below adult age the two deposit texts show the person's own deposit and the parents'
        // deposit. From adult age on, selfDeposittext shows the number of children and
        // homeDeposittext shows the family's self deposit.
        int adultage = GlobaleData.GetAdultAge();
        if (selfPerson.Age() < adultage)
        {
            selfDeposittext.text = LgManager.GetKeyValue(LgManager.GetLgById(29), GlobaleData.MoneySplit(selfPerson.Deposit.ToString()));
            homeDeposittext.text = LgManager.GetKeyValue(LgManager.GetLgById(30), GlobaleData.MoneySplit(family.GetParentsDespit().ToString()));
        }
        else
        {
            selfDeposittext.text = LgManager.GetKeyValue(LgManager.GetLgById(32), selfPerson.GetChildrenNum().ToString());
            homeDeposittext.text = LgManager.GetKeyValue(LgManager.GetLgById(29), GlobaleData.MoneySplit(family.GetSelfDeposit().ToString()));
        }

        int age = selfPerson.Age();
        // A dead person gets a fixed layout: nextBtn is hidden, and rebornNode and zhuanJiNode are
        // shown so the player can choose what comes next.
        if (selfPerson.IsDead())
        {
            setNode.gameObject.SetActive(true);
            chengJiuNode.gameObject.SetActive(true);
            jiazuNode.gameObject.SetActive(true);
            schoolNode.gameObject.SetActive(false);
            workNode.gameObject.SetActive(false);
            xiangQinNode.gameObject.SetActive(true);
            yundongNode.gameObject.SetActive(true);
            fangchangNode.gameObject.SetActive(false);
            chanyeNode.gameObject.SetActive(true);
            jiyinNode.gameObject.SetActive(true);
            homeNode.gameObject.SetActive(true);
            lingyangNode.gameObject.SetActive(false);
            nextBtn.gameObject.SetActive(false);
            rebornNode.gameObject.SetActive(true);
            zhuanJiNode.gameObject.SetActive(true);
        }
        else
        {
            TimeInfo birInfo = selfPerson.GetBirthInfo();
            // The birth month is matched on year and month only. In that month only setNode and
            // nextBtn are visible.
            if (info.year == birInfo.year && info.month == birInfo.month)
            {
                setNode.gameObject.SetActive(true);
                chengJiuNode.gameObject.SetActive(false);
                jiazuNode.gameObject.SetActive(false);
                schoolNode.gameObject.SetActive(false);
                workNode.gameObject.SetActive(false);
                xiangQinNode.gameObject.SetActive(false);
                yundongNode.gameObject.SetActive(false);
                fangchangNode.gameObject.SetActive(false);
                chanyeNode.gameObject.SetActive(false);
                jiyinNode.gameObject.SetActive(false);
                homeNode.gameObject.SetActive(false);
                lingyangNode.gameObject.SetActive(false);
                nextBtn.gameObject.SetActive(true);
                rebornNode.gameObject.SetActive(false);
                zhuanJiNode.gameObject.SetActive(false);
            }
            else
            {
                // Every feature node is hidden first. The age checks below then switch nodes back
                // on, so a node that fails its threshold stays hidden.
                setNode.gameObject.SetActive(true);
                fangchangNode.gameObject.SetActive(false);
                chengJiuNode.gameObject.SetActive(false);
                jiazuNode.gameObject.SetActive(false);
                schoolNode.gameObject.SetActive(false);
                workNode.gameObject.SetActive(false);
                xiangQinNode.gameObject.SetActive(false);
                yundongNode.gameObject.SetActive(false);
                chanyeNode.gameObject.SetActive(false);
                jiyinNode.gameObject.SetActive(false);
                homeNode.gameObject.SetActive(false);
                lingyangNode.gameObject.SetActive(false);
                nextBtn.gameObject.SetActive(true);
                rebornNode.gameObject.SetActive(false);
                zhuanJiNode.gameObject.SetActive(false);

                // Age here is in game days: the current day minus DateOfBirth. Under 20 days no
                // threshold is checked at all. From 20 to 89 days lvl is 0, which also matches
                // nothing.
                int birthday = selfPerson.DateOfBirth;
                int selfday = Game.GameDataManager.Day;
                int day = selfday - birthday;
                if (20 <= day)
                {
                    // One step per 90 days. The checks are separate ifs, so every lower threshold
                    // also applies. For example, 900 days gives level 10, which shows home,
                    // family, achievements, school, dating and sport, but not work (12), houses (15) or genes
                    // (17).
                    int lvl = day / 90;
                    // As another example, 1850 days gives lvl 20: every node from chanyeNode down
                    // is shown, but lingyangNode still needs lvl 25.
                    if (25 <= lvl)
                    {
                        lingyangNode.gameObject.SetActive(true);
                    }

                    if (20 <= lvl)
                    {
                        chanyeNode.gameObject.SetActive(true);
                    }

                    if (17 <= lvl)
                    {
                        jiyinNode.gameObject.SetActive(true);
                    }

                    if (15 <= lvl)
                    {
                        fangchangNode.gameObject.SetActive(true);
                    }

                    if (12 <= lvl)
                    {
                        workNode.gameObject.SetActive(true);
                    }
                    if (8 <= lvl)
                    {
                        xiangQinNode.gameObject.SetActive(true);
                    }

                    if (4 <= lvl)
                    {
                        schoolNode.gameObject.SetActive(true);
                    }

                    if (9 <= lvl)
                    {
                        yundongNode.gameObject.SetActive(true);
                    }

                    if (2 <= lvl)
                    {
                        homeNode.gameObject.SetActive(true);
                        jiazuNode.gameObject.SetActive(true);
                        chengJiuNode.gameObject.SetActive(true);
                    }
                }

                // This runs after the age checks, so it overrides them. Once XueLi is above
                // XueLi_gaozhong, the school entry is hidden at any age.
                if (XueLiType.XueLi_gaozhong < selfPerson.XueLi)
                {
                    schoolNode.gameObject.SetActive(false);
                }

                // The label names the school after the current education level, for example
                // XueLi_xiaoxue shows School_chuzhong. Any level outside the five cases is logged
                // and hides the entry.
                if (schoolNode.gameObject.activeSelf == true)
                {
                    Text schoolTypeTxt = schoolNode.transform.Find("school").Find("Text").GetComponent<Text>();
                    switch (selfPerson.XueLi)
                    {
                        case XueLiType.XueLi_null:
                            schoolTypeTxt.text = PeopleInfoEnum.GetSchoolType(SchoolType.School_youeryuan);
                            break;
                        case XueLiType.XueLi_youeryuan:
                            schoolTypeTxt.text = PeopleInfoEnum.GetSchoolType(SchoolType.School_xiaoxue);
                            break;
                        case XueLiType.XueLi_xiaoxue:
                            schoolTypeTxt.text = PeopleInfoEnum.GetSchoolType(SchoolType.School_chuzhong);
                            break;
                        case XueLiType.XueLi_chuzhong:
                            schoolTypeTxt.text = PeopleInfoEnum.GetSchoolType(SchoolType.School_gaozhong);
                            break;
                        case XueLiType.XueLi_gaozhong:
                            schoolTypeTxt.text = PeopleInfoEnum.GetSchoolType(SchoolType.School_daxue);
                            break;
                        default:
                            Debug.Log("error school");
                            schoolNode.gameObject.SetActive(false);
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// When FamilyM.IsCanClick(true) refuses, the method only refreshes the screen and does not
    /// advance. Otherwise control passes to Game.Instance.ReadyToNextJiDu.
    /// </summary>
    public void NextClick()
    {
        FamilyManager family = Game.GameDataManager.FamilyM;
        if(family.IsCanClick(true) == false)
        {
            UpdatePeopleInfo();
            return;
        }
        Game.Instance.ReadyToNextJiDu();
    }

    public void JiaZuClick()
    {
        Game.Instance.JiazuUI.Show();
    }

    public void SchoolClick()
    {
        Game.Instance.SchoolUI.Show(Game.GameDataManager.GetSelfInfo());
    }

    public void WorkClick()
    {
        Game.Instance.WorkUI.Show();
    }

    public void XiangQinClick()
    {
        Game.Instance.XiangQinUI.Show();
    }

    public void YunDongClick()
    {
        Game.Instance.YunDongUI.Show();
    }

    public void FangChanClick()
    {
        Game.Instance.FangchanUI.Show();
    }

    public void GongSiClick()
    {
        Game.Instance.ProduceUI.Show();
    }

    public void GeneClick()
    {
        Game.Instance.GeneUI.Show();
    }

    public void GuanXiClick()
    {
        Game.Instance.GuanxiUI.Show();
    }

    public void LingYangClick()
    {
        Game.Instance.LingYangUI.Show();
    }

    public void ZhuanJiClick()
    {
        Game.Instance.DeathUI.Show();
    }

    /// <summary>
    /// Builds the rebirth choice box. The third button title is set only while FuHuoCount is below
    /// 1, and RebornEvent raises that count, so this option is offered once per person.
    /// </summary>
    public void RebornClick()
    {
        PeopleInfo selfPeo = Game.GameDataManager.GetSelfInfo();

        PopBoxInfo box = new PopBoxInfo(string.Empty);
        box.btnTitle[0] = LgManager.GetLgById(272);
        box.btnTitle[1] = LgManager.GetLgById(273);
        if (selfPeo.FuHuoCount < 1)
        {
            box.btnTitle[2] = LgManager.GetLgById(274);
        }
        box.title = LgManager.GetLgById(277);

        box.isReport = false;
        box.isShowClose = true;
        box.des = LgManager.GetLgById(276);
        box.onClickEvent = RebornBoxClick;

        Game.Instance.PopBox.Show(box, 0);
    }

    /// <summary>
    /// The button index decides the next step. -1 returns 0 and does nothing; 0 opens the new-life
    /// confirm box; 1 opens the child list; any other value opens the revive confirm box. Every
    /// path except -1 returns 1.
    /// </summary>
    protected int RebornBoxClick(int type)
    {
        if (type == -1)
        {
            return 0;
        }

        if (type == 0)
        {
            PopBoxInfo box = new PopBoxInfo(string.Empty);
            box.des = LgManager.GetLgById(282);
            box.title = LgManager.GetLgById(272);
            box.btnTitle[0] = LgManager.GetLgById(10);
            box.btnTitle[1] = LgManager.GetLgById(94);

            box.isReport = false;
            box.isShowClose = false;
            box.onClickEvent = NewLife_BoxClick;
            Game.Instance.PopBox.Show(box, 0);
        }
        else if (type == 1)
        {
            PeopleInfo selfPeo = Game.GameDataManager.GetSelfInfo();
            CommonListInfo oInfo;
            oInfo = new CommonListInfo();
            oInfo.onCellUpdate = JiCheng_OnUpdateCellInfo;
            oInfo.oncellClick = JiCheng_DateCellClick;
            oInfo.onCloseEvent = null;
            oInfo.newcell = null;
            oInfo.dateInfoList = new List<CellDataInfo>();
            // GetChildrenList fills the list in place through ref, and its count only chooses the
            // list title. An empty list is still shown.
            int childCount = selfPeo.GetChildrenList(ref oInfo.dateInfoList, false);
            if (childCount == 0)
            {
                oInfo.titleStr = LgManager.GetLgById(278);
            }
            else
            {
                oInfo.titleStr = LgManager.GetLgById(279);
            }

            Game.Instance.CommonListUI001.Show(oInfo);
        }
        else
        {
            PopBoxInfo box = new PopBoxInfo(string.Empty);
            box.des = LgManager.GetLgById(283);
            box.title = LgManager.GetLgById(274);
            box.btnTitle[0] = LgManager.GetLgById(10);
            box.btnTitle[1] = LgManager.GetLgById(94);

            box.isReport = false;
            box.isShowClose = false;
            box.onClickEvent = FuHuo_BoxClick;
            Game.Instance.PopBox.Show(box, 0);
        }


        return 1;
    }

    /// <summary>
    /// Applies the chosen rebirth. It is reached only from the PlayAds callbacks, after the
    /// matching popups are hidden.
    /// </summary>
    private void RebornEvent(RebornType type)
    {
        PeopleInfo selfPeo = Game.GameDataManager.GetSelfInfo();
        FamilyManager familyM = Game.GameDataManager.FamilyM;
        switch (type)
        {
            case RebornType.RebornType_newlife:
                // Old player data is deleted before Reset and RandomPlayerInfo, so the new random
                // person starts from cleared data.
                familyM.DelOldPlayerData();
                Game.GameDataManager.Reset();
                Game.Instance.RandomPlayerInfo();
                Game.Instance.NewLifeUI.Show();
                break;
            case RebornType.RebornType_jicheng:
                {
                    // Ends the current person and moves the self key to jichengZilv. The report
                    // and UpdateInfo come next, and only then is GetSelfInfo read again, so the
                    // star-sign achievement is counted for the heir.
                    familyM.DelOldPlayerData();
                    selfPeo.DeadHandle();
                    familyM.ChangeSelfInfoKey(jichengZilv);

                    Game.GameDataManager.AddReport(string.Format(LgManager.GetLgById(345), jichengZilv.GetName()), 0);
                    Game.Instance.UpdateInfo();

                    //更新星座成就
                    PeopleInfo newSelfPeople = Game.GameDataManager.GetSelfInfo();
                    XingZuo xz = newSelfPeople.GetXingZuo();
                    Game.GameDataManager.ChengJiuM.AddXingZuoCount(xz);
                }
                break;
            case RebornType.RebornType_fuhuo:
            // Unknown values fall through to revive. Random.Range with ints excludes the maximum,
            // so health rises by 5 to 9 and the expected death day moves 260 to 399 days later.
            default:
                selfPeo.FuHuoCount += 1;
                selfPeo.AddPeoAttr(PeoAttr.PeoAttr_jk, UnityEngine.Random.Range(5, 10));
                selfPeo.SetDead(0);
                selfPeo.DateOfYuJiDead += UnityEngine.Random.Range(260, 400);
                Game.Instance.UpdateInfo();

                Game.GameDataManager.AddReport(LgManager.GetLgById(344), 0);
                break;
        }
        Debug.Log("RebornEvent: " + type);
    }

    public void PlayAds_FuHuo(PalyAdsInfo info)
    {
        Game.Instance.PopBox.Hide();
        RebornEvent(RebornType.RebornType_fuhuo);
    }

    public void PlayAds_NewLife(PalyAdsInfo info)
    {
        Game.Instance.PopBox.Hide();
        RebornEvent(RebornType.RebornType_newlife);
    }

    /// <summary>
    /// Hides the child list as well as the popup, because the inheritance choice was made from that
    /// list.
    /// </summary>
    public void PlayAds_JiCheng(PalyAdsInfo info)
    {
        Game.Instance.PopBox.Hide();
        Game.Instance.CommonListUI001.Hide();
        RebornEvent(RebornType.RebornType_jicheng);
    }

    void JiCheng_OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        PeopleInfo info = (PeopleInfo)dataInfo;
        XiangQinUI.OnPeopleUpdateCell(cell, dataInfo, 1, 0);
    }

    /// <summary>
    /// The pick is stored before the dead check. A dead child only shows an error message and no
    /// confirm box, so no ad is played for it.
    /// </summary>
    void JiCheng_DateCellClick(CellDataInfo dateInfo, int type)
    {
        jichengZilv = (PeopleInfo)dateInfo;

        if(jichengZilv.IsDead() == true)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(281), LogType.LogType_error);
            return;
        }

        PopBoxInfo box = new PopBoxInfo(string.Empty);
        box.des = string.Format(LgManager.GetLgById(280), jichengZilv.GetName());
        box.title = LgManager.GetLgById(273);
        box.btnTitle[0] = LgManager.GetLgById(10);
        box.btnTitle[1] = LgManager.GetLgById(94);

        box.isReport = false;
        box.isShowClose = false;
        box.onClickEvent = JiCheng_BoxClick;
        Game.Instance.PopBox.Show(box, 0);
    }

    /// <summary>
    /// Only button 0 continues, and it does so by playing an ad whose callback performs the new
    /// life. The other buttons return 0 without changing state. JiCheng_BoxClick and FuHuo_BoxClick
    /// follow the same pattern for their own callbacks.
    /// </summary>
    private int NewLife_BoxClick(int type)
    {
        if (type == 0)
        {
            PalyAdsInfo info;
            info = new PalyAdsInfo();
            info.palyAdsCallBack = PlayAds_NewLife;
            AdsManager.Instance.PlayAds(info);
            return 1;
        }
        return 0;
    }

    private int JiCheng_BoxClick(int type)
    {
        if (type == 0)
        {
            PalyAdsInfo info;
            info = new PalyAdsInfo();
            info.palyAdsCallBack = PlayAds_JiCheng;
            AdsManager.Instance.PlayAds(info);
            return 1;
        }
        return 0;
    }

    private int FuHuo_BoxClick(int type)
    {
        if (type == 0)
        {
            PalyAdsInfo info;
            info = new PalyAdsInfo();
            info.palyAdsCallBack = PlayAds_FuHuo;
            AdsManager.Instance.PlayAds(info);
            return 1;
        }
        return 0;
    }

    public void SetClick()
    {
        Game.Instance.SetUI.Show();
    }

    public void ChengJiuCLick()
    {
        Game.Instance.ChengJiuUI.Show();
    }


    public void Test_Save()
    {
    }

    public void Text_Read()
    {
    }
}
