/*
 * Shows the family's gene list and handles unlocking genes and starting gene upgrades. Init wires
 * the scroll list's cell-update and click delegates, and Show rebuilds the list from
 * FamilyM.GetGeneList. A click stores the gene in selDateInfo, and the popup and ad callbacks that
 * follow all act on that stored gene. Money is checked with SelfDespotIsEnough and taken with
 * AddSelfMoney before the list is refreshed.
 */
using System.Collections.Generic;
using System.Numerics;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GeneUI : MonoBehaviour, IUIManager
{

    private Text titleText;
    private ScroViewList dateScroList;

    /// <summary>
    /// Gene from the last cell click. UnLockBoxClick, YanJiuJiYinBoxClick and PlayAds_YanJiu all
    /// act on it after the popup closes.
    /// </summary>
    private GeneInfo selDateInfo;

    public GeneUI()
    {

    }

    /// <summary>
    /// Must run before Show, since it finds the "list" child and connects the cell delegates. It
    /// ends hidden.
    /// </summary>
    public void Init()
    {
        dateScroList = transform.Find("list").GetComponent<ScroViewList>();
        dateScroList.InitInfo();

        dateScroList.onUpdateDelegate = OnUpdateCellInfo;
        dateScroList.onClickDelegate = DateCellClick;

        Hide();
    }

    public void Show()
    {
        transform.gameObject.SetActive(true);
        // Moved to last sibling so this panel draws above its siblings.
        transform.SetAsLastSibling();

        //更新界面
        UpdateInfo(true);
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the whole list every time. Show passes true and the refreshes after a purchase pass
    /// false.
    /// </summary>
    void UpdateInfo(bool b)
    {
        List<CellDataInfo> dateInfoList = new List<CellDataInfo>();

        FamilyManager family = Game.GameDataManager.FamilyM;
        family.GetGeneList(ref dateInfoList);

        dateScroList.UpdateShow(dateInfoList, b);
    }

    void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        GeneInfo geneInfo = (GeneInfo)dataInfo;

        Text nameTxt = cell.transform.Find("name").GetComponent<Text>();
        Text lvlTxt = cell.transform.Find("lvl").GetComponent<Text>();
        Text desTxt = cell.transform.Find("des").GetComponent<Text>();
        Transform lockNode = cell.transform.Find("lock");

        // A locked gene shows the lock overlay with its unlock cost and leaves the name, level and
        // description texts unchanged.
        if (geneInfo.IsUnLock == false)
        {
            lockNode.gameObject.SetActive(true);
            Button unlockBtn = lockNode.Find("unlock").GetComponent<Button>();
            Text titleTxt = unlockBtn.transform.Find("title").GetComponent<Text>();
            Text costTxt = unlockBtn.transform.Find("cost").GetComponent<Text>();

            titleTxt.text = string.Format(LgManager.GetLgById(372), geneInfo.GetName());
            costTxt.text = string.Format("{0} {1}", LgManager.GetLgById(237), GlobaleData.MoneySplit(geneInfo.GetUnLockCost().ToString()));
        }
        else
        {
            lockNode.gameObject.SetActive(false);

            nameTxt.text = geneInfo.GetName();
            lvlTxt.text = LgManager.GetKeyValue(LgManager.GetLgById(202), LgManager.GetLvlStr(geneInfo.GetLevel()));
            desTxt.text = geneInfo.GetDes();

            Button btn = cell.transform.Find("uplvl").GetComponent<Button>();
            Text textTitle = btn.transform.Find("title").GetComponent<Text>();
            Text textCost = btn.transform.Find("cost").GetComponent<Text>();

            // The upgrade button is hidden once the level reaches GetMaxGeneLvl.
            if (geneInfo.GetMaxGeneLvl() <= geneInfo.GetLevel())
            {
                btn.gameObject.SetActive(false);
            }
            else
            {
                btn.gameObject.SetActive(true);
            }

            long cost = geneInfo.GetUpGradeCost();

            // When no upgrade is running, the button shows the cost, in red if the deposit is
            // short. The check passes false here, while the click paths pass true. During an
            // upgrade the button shows the remaining time instead.
            if (geneInfo.IsUpgradeFinish())
            {
                if (Game.GameDataManager.FamilyM.SelfDespotIsEnough(cost, false))
                {
                    textCost.color = GlobaleData.GetNormalColor();
                }
                else
                {
                    textCost.color = GlobaleData.GetRedColor();
                }
                textTitle.text = LgManager.GetLgById(205);
                textCost.text = GlobaleData.MoneySplit(cost);
            }
            else
            {
                textCost.color = GlobaleData.GetNormalColor();
                long seldayCount = geneInfo.GetUpgradeTime();
                textTitle.text = LgManager.GetLgById(206);
                textCost.text = string.Format(LgManager.GetLgById(120), seldayCount);
            }
        }
    }

    void DateCellClick(CellDataInfo dateInfo, int type)
    {
        selDateInfo = (GeneInfo)dateInfo;
        if (selDateInfo == null)
        {
            return;
        }

        FamilyManager family = Game.GameDataManager.FamilyM;
        PeopleInfo selfPeo = Game.GameDataManager.GetSelfInfo();

        // Ignores the click when FamilyM.IsCanClick(true) refuses. The gene is already stored in
        // selDateInfo at this point.
        if (family.IsCanClick(true) == false)
        {
            return;
        }

        // Type -1 starts an upgrade. A running upgrade is rejected with a message, and the full
        // cost must be affordable before the three-button box opens: button 0 uses an ad, 1 pays
        // in full, 2 cancels.
        if (type == -1)
        {           
            long cost = selDateInfo.GetUpGradeCost();

            if (selDateInfo.IsUpgradeFinish())
            {
                if (Game.GameDataManager.FamilyM.SelfDespotIsEnough(cost, true) == false)
                {
                    return;
                }
            }
            else
            {
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(207), LogType.LogType_error);
                return;
            }

            int selDayCount = selDateInfo.GetUpGradeCD();

            string beginDayStr = string.Format("{0}{1}", selDayCount, LgManager.GetLgById(122));

            PopBoxInfo box = new PopBoxInfo(string.Empty);
            box.btnTitle[0] = LgManager.GetLgById(375);
            box.btnTitle[1] = LgManager.GetLgById(376);
            box.btnTitle[2] = LgManager.GetLgById(11);
            box.title = string.Empty;

            box.isReport = false;
            box.isShowClose = false;
            box.des = string.Format(LgManager.GetLgById(203), selDateInfo.GetName(), GlobaleData.MoneySplit(cost), beginDayStr);
            box.onClickEvent = YanJiuJiYinBoxClick;
            Game.Instance.PopBox.Show(box, 0);
        }
        else if (type == -2)
        {
            PopBoxInfo box = new PopBoxInfo(string.Empty);
            box.btnTitle[0] = LgManager.GetLgById(10);
            box.btnTitle[1] = LgManager.GetLgById(11);
            box.title = string.Empty;

            box.isReport = false;
            box.isShowClose = false;
            box.des = string.Format(LgManager.GetLgById(373), selDateInfo.GetName(), GlobaleData.MoneySplit(selDateInfo.GetUnLockCost()));
            box.onClickEvent = UnLockBoxClick;
            Game.Instance.PopBox.Show(box, 0);
        }
    }

    /// <summary>
    /// Only button 0 unlocks. The deposit is checked again when the button is pressed, and a
    /// shortfall returns 1 without changes. On success the gene is unlocked, added to the family,
    /// paid for, and the list is refreshed before the message and report.
    /// </summary>
    public int UnLockBoxClick(int type)
    {
        if(type != 0)
        {
            return 0;
        }

        BigInteger cost = selDateInfo.GetUnLockCost();
        FamilyManager family = Game.GameDataManager.FamilyM;
        if (family.SelfDespotIsEnough(cost, true) == false)
        {
            return 1;
        }

        selDateInfo.UnLock();
        family.AddGeneInfo(selDateInfo);
        family.AddSelfMoney(-cost, BillType.BillType_dailylife);
        UpdateInfo(false);

        string fastTxt = string.Format(LgManager.GetLgById(374), selDateInfo.GetName());
        Game.Instance.LogTextUI.Show(fastTxt, LogType.LogType_good);
        Game.GameDataManager.AddReport(fastTxt, 0);

        return 0;
    }

    public int YanJiuJiYinBoxClick(int type)
    {
        if(type == 2)
        {
            return 0;
        }

        // The ad option costs half, using integer division, so a cost of 1001 becomes 500. The
        // deposit check uses that halved amount.
        long cost = selDateInfo.GetUpGradeCost();
        if(type == 0)
        {
            cost /= 2;
        }

        FamilyManager family = Game.GameDataManager.FamilyM;
        if (family.SelfDespotIsEnough(cost, true) == false)
        {
            return 1;
        }

        // The ad path takes no money here. PlayAds_YanJiu charges the half cost and starts the
        // upgrade only after the ad finishes.
        if (type == 0)
        {
            PalyAdsInfo info;
            info = new PalyAdsInfo();
            info.palyAdsCallBack = PlayAds_YanJiu;
            AdsManager.Instance.PlayAds(info);
            return 1;
        }

        family.AddSelfMoney(-cost, BillType.BillType_dailylife);

        BeginYanJiu(false);

        UpdateInfo(false);

        return 0;
    }

    /// <summary>
    /// Recomputes the half cost from selDateInfo instead of reusing the value checked in the popup.
    /// </summary>
    public void PlayAds_YanJiu(PalyAdsInfo info)
    {
        Game.Instance.PopBox.Hide();

        FamilyManager family = Game.GameDataManager.FamilyM;
        long cost = selDateInfo.GetUpGradeCost();
        cost /= 2;
        family.AddSelfMoney(-cost, BillType.BillType_dailylife);

        BeginYanJiu(true);

        UpdateInfo(false);
    }

    /// <summary>
    /// Passes 0.5 to BeginUpgrade for the ad path and 1.0 for the fully paid path.
    /// </summary>
    public void BeginYanJiu(bool isPlayAds)
    {
        float time = 1.0f;
        if (isPlayAds)
        {
            time = 0.5f;
        }
        selDateInfo.BeginUpgrade(time);
    }

    /// <summary>
    /// Refreshes the rest of the game UI before hiding, so deposit changes made here are shown
    /// elsewhere.
    /// </summary>
    public void BackClick()
    {
        Game.Instance.UpdateInfo();
        Hide();
    }
}
