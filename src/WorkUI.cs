/*
 * Runs a work screen with two tabs: tab 0 lists open jobs from FamilyM, and tab 1 shows the
 * player's current job with a list of activities. SwitchFunc records the tab in curFunctype and
 * restyles the two buttons, and UpdateInfo rebuilds the view that tab selects, so most actions end
 * by calling it, often from a popup callback. Picking a job runs an age, current-job and
 * requirement check, a confirmation, a stamina check and an 80 percent hiring roll. Picking an
 * activity checks money and stamina, then rolls random satisfaction, learning and attribute
 * changes, applies them and reports them in a popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WorkUI : MonoBehaviour, IUIManager
{
    private Text titleText;
    private ScroViewList workScroList;
    private ScroViewList workActivityScroList;

    [SerializeField]
    private Text workInfoText1;
    [SerializeField]
    private Text workInfoText2;
    [SerializeField]
    private Text workInfoText3;
    [SerializeField]
    private Text workInfoText4;

    [SerializeField]
    private Button funcbtn0;
    [SerializeField]
    private Button funcbtn1;

    /// <summary>
    /// 0 selects the job list; any other value selects the current-job view.
    /// </summary>
    private int curFunctype;
    private Transform workListNode;
    private Transform workInfoNode;
    private Transform activityNode;
    // work
    WorkInfo selWorkinfo = null;
    // work activity
    WorkActivityInfo selWorkActivityinfo = null;

    /// <summary>
    /// Finds the three view nodes and the title by child name and wires each scroll list's
    /// cell-fill and click callbacks. It must run before Show, because UpdateInfo uses these
    /// references.
    /// </summary>
    public void Init()
    {
        workListNode = transform.Find("worklist");
        workInfoNode = transform.Find("curwork");
        activityNode = transform.Find("activitylist");

        titleText = transform.Find("title").GetComponent<Text>();
        workScroList = workListNode.GetComponent<ScroViewList>();
        workScroList.InitInfo();
        workScroList.onUpdateDelegate = OnUpdateCellInfo;
        workScroList.onClickDelegate = WorkClick;
        workActivityScroList = activityNode.GetComponent<ScroViewList>();
        workActivityScroList.InitInfo();
        workActivityScroList.onUpdateDelegate = OnUpdateActivityCellInfo;
        workActivityScroList.onClickDelegate = workActivityClick;
        Hide();
    }

    /// <summary>
    /// Only 0 highlights funcbtn0; any other type highlights funcbtn1, which matches how UpdateInfo
    /// treats curFunctype.
    /// </summary>
    private void SwitchFunc(int type)
    {
        curFunctype = type;
        if(type == 0)
        {
            SetFuncBtnState(true, funcbtn0);
            SetFuncBtnState(false, funcbtn1);
        }
        else
        {
            SetFuncBtnState(false, funcbtn0);
            SetFuncBtnState(true, funcbtn1);
        }
    }

    public void FuncBtnClick(int type)
    {
        SwitchFunc(type);
        UpdateInfo(false);
    }

    private void SetFuncBtnState(bool issel, Button btn)
    {
        Text title = btn.transform.Find("title").GetComponent<Text>();
        // A new ColorBlock starts with every field zeroed, so the multiplier is set to 1 for the
        // colors to apply unscaled.
        ColorBlock cb = new ColorBlock();
        cb.colorMultiplier = 1;
        Color textColor = GlobaleData.GetLanColor();
        cb.normalColor = textColor;
        cb.highlightedColor = textColor;
        cb.pressedColor = textColor;
        cb.disabledColor = GlobaleData.GetDisableColor();

        title.color = textColor;
        if (issel)
        {
            title.fontStyle = FontStyle.Bold;
        }
        else
        {
            // An unselected button gets a fully transparent normal color and a plain title, so
            // only the selected tab keeps its tint and bold text.
            cb.normalColor = new Color(0, 0, 0, 0);
            title.color = GlobaleData.GetNormalColor();
            title.fontStyle = FontStyle.Normal;
        }

        btn.colors = cb;
    }

    private void OnUpdateActivityCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        PeopleInfo pinfo = Game.GameDataManager.GetSelfInfo();
        WorkActivityInfo activityInfo = dataInfo as WorkActivityInfo;
        Text title = cell.transform.Find("text1").GetComponent<Text>();
        Text tili = cell.transform.Find("text2").GetComponent<Text>();
        Text des = cell.transform.Find("text3").GetComponent<Text>();

        // The activity's cost is derived from the player's wages; the money part of the line
        // appears only when that cost is above zero.
        long needMoney = activityInfo.GetNeedMoney(pinfo.GetWages());
        string tiliAndMoneyStr = string.Empty;
        if (0 < needMoney)
        {
            tiliAndMoneyStr = string.Format("{0}{1}    {2}{3}", LgManager.GetLgById(28), activityInfo.GetNeedTiLi(), LgManager.GetLgById(87), GlobaleData.MoneySplit(needMoney));
        }
        else
        {
            tiliAndMoneyStr = string.Format("{0}{1}", LgManager.GetLgById(28), activityInfo.GetNeedTiLi());
        }

        title.text = activityInfo.GetName();
        tili.text = tiliAndMoneyStr;
        des.text = activityInfo.GetDes();
    }

    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        PeopleInfo pinfo = Game.GameDataManager.GetSelfInfo();
        WorkInfo winfo = dataInfo as WorkInfo;

        Text title = cell.transform.Find("text1").GetComponent<Text>();
        Text wage = cell.transform.Find("text2").GetComponent<Text>();
        Text demand = cell.transform.Find("text3").GetComponent<Text>();
        Text time = cell.transform.Find("text4").GetComponent<Text>();
        Text des = cell.transform.Find("text5").GetComponent<Text>();

        string titleStr = winfo.GetName();
        // Wages and the work term are shown for the listed job's own level.
        int lvl = winfo.GetLevel();
        string wageStr = LgManager.GetKeyValue(LgManager.GetLgById(84), GlobaleData.MoneySplit(winfo.GetWagesByLevel(lvl)));
        string desStr = LgManager.GetKeyValue("---", winfo.GetDes());
        title.text = titleStr;
        wage.text = wageStr;
        demand.text = LgManager.GetKeyValue(LgManager.GetLgById(147), string.Empty);
        time.text = winfo.GetWorkTerm(pinfo, lvl);
        des.text = "." + winfo.GetDes();

        string textColor = GlobaleData.GetNormalColorHex();
        string redColor = GlobaleData.GetRedColorHex();
    }

    /// <summary>
    /// LeaveJobBoxClick acts only on button 0 of this confirmation.
    /// </summary>
    public void LeaveJob()
    {
        PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
        {
            popinfo.des = string.Format("{0}\n({1})", LgManager.RandomLeaveJobDes(), LgManager.GetLgById(97));
            popinfo.title =  LgManager.GetLgById(93);
            popinfo.btnTitle[0] = LgManager.GetLgById(93);
            popinfo.btnTitle[1] = LgManager.GetLgById(94);
            popinfo.isReport = false;
            popinfo.isShowClose = false;
            popinfo.onClickEvent = LeaveJobBoxClick;
        }
        Game.Instance.PopBox.Show(popinfo);
    }

    public int LeaveJobBoxClick(int type)
    {
        if (type == 0)
        {
            FamilyManager fm = Game.GameDataManager.FamilyM;
            PeopleInfo pinfo = fm.SelfInfo;

            // The report text is built before pinfo.LeaveJob, so it still names the job being
            // left. It prepends the popup's current description, read back from PopBox.
            string str = string.Format(LgManager.GetLgById(95), pinfo.GetWorkInfo().GetName());
            string report = string.Format("{0}\n{1}", Game.Instance.PopBox.GetCurDes(), str);
            Game.GameDataManager.AddReport(report);
            pinfo.LeaveJob();
            UpdateInfo(false);
        }

        return 0;
    }

    public void UpLvl()
    {
        PeopleInfo pinfo = Game.GameDataManager.GetSelfInfo();
        WorkInfo winfo = pinfo.GetWorkInfo();

        // Promotion needs every requirement of the next level and satisfaction at its maximum;
        // either shortfall shows the same error.
        if ((winfo.IsAllFuHe(pinfo, winfo.GetLevel()+1) == false) || (winfo.ManYiDu() < winfo.GetManYiDuMax()))
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(291), LogType.LogType_error);
            return;
        }

        // selWorkActivityinfo is set by workActivityClick before that method calls here, so UpLvl
        // depends on being reached through that path.
        int needtili = selWorkActivityinfo.GetNeedTiLi();
        if (!Game.Instance.TiLiIsEngouth(needtili, true))
        {
            return;
        }

        // Wages are read before and after winfo.UpLvl so the popup can show the old and the new
        // value.
        long oldwage = winfo.GetWages();
        winfo.UpLvl();
        long curwage = winfo.GetWages();

        PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
        {
            popinfo.des = string.Format(LgManager.GetLgById(151), winfo.GetName(), GlobaleData.MoneySplit(oldwage), GlobaleData.MoneySplit(curwage));
            popinfo.title = LgManager.GetLgById(292);
            popinfo.btnTitle[0] = LgManager.GetLgById(293);
            popinfo.isReport = true;
            popinfo.isShowClose = false;
            popinfo.onClickEvent = UpLvlBoxClick;
        }
        Game.Instance.PopBox.Show(popinfo);
    }

    public int UpLvlBoxClick(int type)
    {
        UpdateInfo(false);
        return 0;
    }

    public void Show()
    {
        // Both selections are cleared on each opening; the click handlers set them again.
        selWorkinfo = null;
        selWorkActivityinfo = null;
        FamilyManager fm = Game.GameDataManager.FamilyM;
        PeopleInfo pinfo = fm.SelfInfo;
        WorkInfo winfo = pinfo.GetWorkInfo();


        // An unemployed player opens on the job list, and an employed one opens on the current
        // job.
        if (winfo.Worktype == WorkType.Other_NoWork)
        {
            SwitchFunc(0);
        }
        else
        {
            SwitchFunc(1);
        }

        transform.gameObject.SetActive(true);
        transform.SetAsLastSibling();
        UpdateInfo(true);
        // Paired with IsShowFlyUI(false) in BackClick.
        Game.Instance.IsShowFlyUI(true);
    }

    /// <summary>
    /// b is passed straight to the list's UpdateShow; Show passes true and every other caller
    /// passes false. With tab 1 selected and no job, all three nodes are hidden and only the title
    /// changes.
    /// </summary>
    private void UpdateInfo(bool b)
    {
        FamilyManager fm = Game.GameDataManager.FamilyM;
        PeopleInfo pinfo = fm.SelfInfo;
        WorkInfo winfo = pinfo.GetWorkInfo();

        if (curFunctype == 0)
        {
            titleText.text = LgManager.GetLgById(82);
            workListNode.gameObject.SetActive(true);
            workInfoNode.gameObject.SetActive(false);
            activityNode.gameObject.SetActive(false);

            List<CellDataInfo> worklist = new List<CellDataInfo>();
            Game.GameDataManager.FamilyM.GetWorkList(ref worklist);
            workScroList.UpdateShow(worklist, b);
        }
        else
        {
            if (winfo.Worktype == WorkType.Other_NoWork)
            {
                titleText.text = LgManager.GetLgById(250);
                workListNode.gameObject.SetActive(false);
                workInfoNode.gameObject.SetActive(false);
                activityNode.gameObject.SetActive(false);
            }
            else
            {
                titleText.text = LgManager.GetLgById(123);
                workListNode.gameObject.SetActive(false);
                workInfoNode.gameObject.SetActive(true);
                activityNode.gameObject.SetActive(true);
                winfo.IsListShow = false;

                int day = Game.GameDataManager.Day;
                workInfoText1.text = LgManager.GetKeyValue(LgManager.GetLgById(83), winfo.GetName());
                // BeginWorkTime is a day count turned into a year, month and day, followed by
                // GetEnteyTimeStr's text for today's day.
                TimeInfo timeinfo = GlobaleData.GetTimeInfo(winfo.BeginWorkTime);
                string tmpStr = string.Format(LgManager.GetLgById(19), timeinfo.year, timeinfo.month, timeinfo.day);
                tmpStr = string.Format("{0} ( {1} )", tmpStr, winfo.GetEnteyTimeStr(day));
                workInfoText2.text = tmpStr;


                string learnLevelStr = LgManager.GetKeyValue(LgManager.GetLgById(119), ((int)pinfo.GetLearnLevel()).ToString());
                string wagesStr = LgManager.GetKeyValue(LgManager.GetLgById(84), GlobaleData.MoneySplit(winfo.GetWages()));
                workInfoText3.text = string.Format("{0}\n{1}", learnLevelStr, wagesStr);

                // Shows the terms for the next level, the same level UpLvl checks.
                workInfoText4.text = winfo.GetWorkTerm(pinfo, winfo.GetLevel()+1);

                WorkType type = winfo.Worktype;
                // Relies on the WorkType enum order: every type from Life_Entertainment_Drive
                // through Life_Entertainment_Shopping has its next-level terms replaced by "---".
                if ((WorkType.Life_Entertainment_Drive <= type) && (type <= WorkType.Life_Entertainment_Shopping))
                {
                    workInfoText4.text = "---";
                }


                List<CellDataInfo> worklist = new List<CellDataInfo>();
                // The activities offered depend on the current job's type.
                Game.GameDataManager.GetWorkActivityInfo(ref worklist, type);
                workActivityScroList.UpdateShow(worklist, b);
            }
        }
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// The money cost is checked first, before the quit and promotion entries branch off, so those
    /// entries also need the activity price on hand. They skip the stamina check here, and UpLvl
    /// does its own. Every other activity rolls satisfaction (manydu), learning (luxing) and
    /// attribute changes in one branch per type, and all of these are applied together with the
    /// money charge at the end.
    /// </summary>
    private void workActivityClick(CellDataInfo dateInfo, int type)
    {
        selWorkActivityinfo = dateInfo as WorkActivityInfo;
        WorkActivityType actType = selWorkActivityinfo.ActivityType;
        if (selWorkActivityinfo == null)
        {
            return;
        }

        FamilyManager fm = Game.GameDataManager.FamilyM;
        PeopleInfo pinfo = Game.GameDataManager.GetSelfInfo();
        WorkInfo winfo = pinfo.GetWorkInfo();

        long actMoney = selWorkActivityinfo.GetNeedMoney(pinfo.GetWages());
        if (!fm.SelfDespotIsEnough(actMoney, true))
        {
            return;
        }

        // Quitting and promotion return here before the charge, so they never pay the activity
        // price.
        if (actType == WorkActivityType.activity_lizhi)
        {
            LeaveJob();
            return;
        }

        if (actType == WorkActivityType.activity_uplvl)
        {
            UpLvl();
            return;
        }

        int needtili = selWorkActivityinfo.GetNeedTiLi();
        if (!Game.Instance.TiLiIsEngouth(needtili, true))
        {
            return;
        }

        // desId selects the result text; 152 stays unless a branch below replaces it.
        int manydu = 0;
        int luxing = 0;
        int desId = 152;
        PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
        popinfo.title = string.Empty;
        popinfo.btnTitle[0] = LgManager.GetLgById(10);
        popinfo.isReport = false;

        List<PeoAttrInfo> peoArr = new List<PeoAttrInfo>();
        if (actType == WorkActivityType.activity_fish)
        {
            // The integer Range excludes its upper bound, so satisfaction rises by 15 to 24.
            // Values 0 to 7 of 0..99, an 8 percent chance, add 1 to PeoAttr_qs.
            manydu = UnityEngine.Random.Range(15, 25);
            if (UnityEngine.Random.Range(0, 100) < 8)
            {
                PeoAttrInfo tmpattr = new PeoAttrInfo(PeoAttr.PeoAttr_qs, 1);
                peoArr.Add(tmpattr);
            }
        }
        else if (actType == WorkActivityType.activity_huilu)
        {
            // Four of the hundred possible values, a 4 percent chance, give an immediate promotion
            // while the level is below 25, with a 50 percent chance of losing 3 to 5 PeoAttr_lx.
            // Otherwise satisfaction rises by 10 to 19, with a 5 percent chance of PeoAttr_qs +1.
            int rand = UnityEngine.Random.Range(0, 100);
            if ((rand == 88 || rand == 66 || rand == 99 || rand == 22) && (winfo.GetLevel() < 25))
            {
                
                desId = 325;
                popinfo.title = LgManager.GetLgById(324);
                popinfo.btnTitle[0] = LgManager.GetLgById(326);
                popinfo.isReport = true;
                // Unlike UpLvl, this promotion checks no requirements or satisfaction.
                winfo.UpLvl();
                if (UnityEngine.Random.Range(0, 100) < 50)
                {
                    PeoAttrInfo tmpattr = new PeoAttrInfo(PeoAttr.PeoAttr_lx, -UnityEngine.Random.Range(3, 6));
                    peoArr.Add(tmpattr);
                }
            }
            else
            {
                manydu = UnityEngine.Random.Range(10, 20);
                if (UnityEngine.Random.Range(0, 100) < 5)
                {
                    PeoAttrInfo tmpattr = new PeoAttrInfo(PeoAttr.PeoAttr_qs, 1);
                    peoArr.Add(tmpattr);
                }
            }
        }
        else if (actType == WorkActivityType.activity_paimapi)
        {
            // Satisfaction rises by 2 to 7, with a 4 percent chance of PeoAttr_qs +1.
            manydu = UnityEngine.Random.Range(2, 8);
            if (UnityEngine.Random.Range(0, 100) < 4)
            {
                PeoAttrInfo tmpattr = new PeoAttrInfo(PeoAttr.PeoAttr_qs, 1);
                peoArr.Add(tmpattr);
            }
        }
        else
        {
            // Any other activity adds learning from GetAddWorkLearnLvl, 0 to 2 satisfaction and
            // one attribute change. indx picks one of the first seven PeoAttr values, a 25 percent
            // roll replaces it with PeoAttr_lx, and a 3 percent roll doubles the amount.
            // PeoAttr_jk is applied as a loss: indx equal to PeoAttr_jk with rand 66 gives -2.
            luxing = winfo.GetAddWorkLearnLvl(pinfo);
            manydu = UnityEngine.Random.Range(0, 3);
            desId = 290;
            int indx = UnityEngine.Random.Range(0, 7);
            int val = 1;
            int rand = UnityEngine.Random.Range(0, 100);
            if ((rand == 66) || (rand == 88) || (rand == 99))
            {
                val = 2;
            }

            if (UnityEngine.Random.Range(0, 100) < 25)
            {
                indx = (int)PeoAttr.PeoAttr_lx;
            }

            if (indx == (int)PeoAttr.PeoAttr_jk)
            {
                val = -val;
            }

            PeoAttrInfo tmpattr = new PeoAttrInfo((PeoAttr)indx, val);
            peoArr.Add(tmpattr);
        }

        string manyduStr = string.Empty;
        string luxingStr = string.Empty;
        // A line is added only for a positive gain, so an activity that raises nothing shows just
        // the base text.
        if (0 < manydu)
        {
            manyduStr = string.Format("\n( {0} +{1} )", PeopleInfoEnum.GetWorkTermType(WorkTermType.WorkTermType_manyidu), manydu);
        }

        if (0 < luxing)
        {
            luxingStr = string.Format("\n( {0} +{1} )", PeopleInfoEnum.GetWorkTermType(WorkTermType.WorkTermType_zhishi), luxing);
        }

        string peoAttrStr = string.Empty;
        if (0 < peoArr.Count)
        {
            // The attribute changes are applied first, and the text is then built from the same
            // list.
            pinfo.AddPeoAttr(peoArr);
            peoAttrStr = PeopleInfoEnum.PeoAttrChange(peoArr);
        }

        string des = string.Format("{0}{1}{2}{3}", LgManager.GetLgById(desId), manyduStr, luxingStr, peoAttrStr);
        { 
            popinfo.isShowClose = false;
            popinfo.onClickEvent = FinishActivityBoxClick;
        }

        // The money is charged only here, after the stamina check has passed, so a refused
        // activity costs nothing.
        if (0 < actMoney)
        {
            fm.AddSelfMoney(-actMoney, BillType.BillType_dailylife);
        }
        popinfo.des = des;
        // Branches that left luxing or manydu at 0 add nothing here.
        pinfo.AddLearnLevel(luxing);
        winfo.AddManYiDu(manydu);
        Game.Instance.PopBox.Show(popinfo);
    }

    private int FinishActivityBoxClick(int type)
    {
        UpdateInfo(false);
        return 0;
    }

    /// <summary>
    /// Hiring needs the minimum working age from GlobaleData, no current job and every requirement
    /// of the chosen job at its level; each failure shows its own error and stops.
    /// </summary>
    private void WorkClick(CellDataInfo dateInfo, int type)
    {
        selWorkinfo = dateInfo as WorkInfo;

        if (selWorkinfo == null)
        {
            return;
        }

        PeopleInfo pinfo = Game.GameDataManager.GetSelfInfo();
        int workage = GlobaleData.GetWorkAge();
        if (pinfo.Age() < workage)
        {
            string ageLimitStr = string.Format(LgManager.GetLgById(427), workage);
            Game.Instance.LogTextUI.Show(ageLimitStr, LogType.LogType_error);
            return;
        }

        if (pinfo.GetWorkInfo().Worktype != WorkType.Other_NoWork)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(294), LogType.LogType_error);
            return;
        }

        if (!selWorkinfo.IsAllFuHe(pinfo, selWorkinfo.GetLevel()))
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(149), LogType.LogType_error);
            return;
        }

        PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
        {
            popinfo.des = string.Format(LgManager.GetLgById(76), selWorkinfo.GetName(), GlobaleData.MoneySplit(selWorkinfo.GetWages()), GetWorkLiti());
            popinfo.title = string.Empty;
            popinfo.btnTitle[0] = LgManager.GetLgById(10);
            popinfo.btnTitle[1] = LgManager.GetLgById(11);
            popinfo.isReport = false;
            popinfo.isShowClose = false;
            popinfo.onClickEvent = BoxClick;
        }
        Game.Instance.PopBox.Show(popinfo);
    }

    /// <summary>
    /// Stamina cost of applying; the confirmation text shows it and BoxClick checks it.
    /// </summary>
    private int GetWorkLiti()
    {
        return 10;
    }

    /// <summary>
    /// On button 0, stamina is checked and then rolled: values 0 to 79 of 0..99 give an 80 percent
    /// chance of being hired. Both outcomes open a new popup and return 1, and any other button
    /// returns 0.
    /// </summary>
    private int BoxClick(int type)
    {
        if (type == 0)
        {
            int workLiti = GetWorkLiti();
            if (!Game.Instance.TiLiIsEngouth(workLiti, true))
            {
                return 1;
            }
            GlobaleData.ResetRandSeed();
            int rand = UnityEngine.Random.Range(0, 100);
            if (rand < 80)
            {
                PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
                {
                    popinfo.des = string.Format(LgManager.GetLgById(77), selWorkinfo.GetName(), GlobaleData.MoneySplit(selWorkinfo.GetWages()));
                    popinfo.title = string.Empty;
                    popinfo.btnTitle[0] = LgManager.GetLgById(10);
                    popinfo.isReport = true;
                    popinfo.onClickEvent = YingPinSuccessBoxClick;
                }
                Game.Instance.PopBox.Show(popinfo);
            }
            else
            {
                PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
                {
                    popinfo.des = LgManager.GetLgById(78);
                    popinfo.title = string.Empty;
                    popinfo.btnTitle[0] = LgManager.GetLgById(10);
                    popinfo.isReport = true;
                    popinfo.onClickEvent = YingPinFailBoxClick;
                }
                Game.Instance.PopBox.Show(popinfo);
            }
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Acts whatever button was pressed: it copies the chosen job into the player's own WorkInfo
    /// and stamps the start day. It then switches to the current-job tab, which redraws through
    /// FuncBtnClick, and counts the hire.
    /// </summary>
    private int YingPinSuccessBoxClick(int type)
    {
        int day = Game.GameDataManager.Day;
        PeopleInfo pinfo = Game.GameDataManager.GetSelfInfo();

        WorkInfo winfo = pinfo.GetWorkInfo();
        winfo.CopyInfo(selWorkinfo);
        winfo.BeginWorkTime = Game.GameDataManager.Day;

        FuncBtnClick(1);
        Game.GameDataManager.ChengJiuM.WorkCount += 1;
        return 0;
    }

    private int YingPinFailBoxClick(int type)
    {
        return 0;
    }

    /// <summary>
    /// Refreshes the main game display, then hides this screen and reverses the IsShowFlyUI call
    /// made in Show.
    /// </summary>
    public void BackClick()
    {
        Game.Instance.UpdateInfo();
        Hide();
        Game.Instance.IsShowFlyUI(false);
    }

    public void RefreshWorkListClick()
    {
        PopBoxInfo popinfo = new PopBoxInfo(string.Empty);
        {
            popinfo.des = LgManager.GetLgById(146);
            popinfo.title = string.Empty;
            popinfo.btnTitle[0] = LgManager.GetLgById(10);
            popinfo.isReport = false;
            popinfo.isShowClose = true;
            popinfo.onClickEvent = RefreshWorkListBoxClick;
        }
        Game.Instance.PopBox.Show(popinfo);
    }

    /// <summary>
    /// Only type -1 declines; any other index plays an ad, and PlayAds_RefreshWork finishes the
    /// refresh.
    /// </summary>
    public int RefreshWorkListBoxClick(int type)
    {
        if (type == -1)
        {
            return 0;
        }
        PalyAdsInfo info = new PalyAdsInfo();
        info.palyAdsCallBack = PlayAds_RefreshWork;
        AdsManager.Instance.PlayAds(info);
        return 1;
    }

    public void PlayAds_RefreshWork(PalyAdsInfo info)
    {
        PeopleInfo pinfo = Game.GameDataManager.GetSelfInfo();
        Game.Instance.PopBox.Hide();

        // The new job list is generated from the level of the player's current job and then
        // redrawn.
        Game.GameDataManager.FamilyM.RefreshPlayerWorkList(pinfo.GetWorkInfo().GetLevel());
        UpdateInfo(false);
    }
}
