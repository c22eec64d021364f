/*
 * Dating screen built on a ScroViewList of the player's opposite-sex contacts, with a chain of
 * pop-up boxes driving each action. Show creates XiangQinNum new candidates when the list is
 * empty. DateCellClick stores the chosen person in selDateInfo and opens an action box, and
 * DateBoxClick routes the pressed button to YueHui, BiaoBai, QinMi or JieHun. Each outcome goes
 * through ShowResult, whose close handler refreshes the list. selDateInfo is the only state these
 * callbacks share.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 相亲界面：列出认识的异性。对相亲对象可以约会、表白；对恋人可以约会、亲密、求婚、分手；
/// 对配偶可以约会、亲密
/// </summary>
public class XiangQinUI : MonoBehaviour, IUIManager
{
    // 每次相亲认识的人数
    private const int XiangQinNum = 3;

    [SerializeField] Text titleText;

    private ScroViewList dateScroList;
    private PeopleInfo selDateInfo;

    /// <summary>
    /// 表白需要的好感度
    /// </summary>
    public static int GetCofBiaoBaiLimit()
    {
        // BiaoBai refuses anyone below this favour value, so 59 is refused and 60 is accepted.
        return 60;
    }

    private static int GetYueHuiTiLi()
    {
        return 15;
    }

    private static int GetQinMiTiLi()
    {
        return 20;
    }

    /// <summary>
    /// 画一个人物单元：名字、性别年龄、学历工作、好感度或存款。
    /// type 0 是相亲列表，名字后面加上称呼 chenghu；type 1 是家人列表，由调用者写称呼
    /// </summary>
    public static void OnPeopleUpdateCell(ScroViewCell cell, CellDataInfo dataInfo, int type, int chenghu)
    {
        PeopleInfo info = (PeopleInfo)dataInfo;
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        string name = info.GetName();
        // A chenghu below 0 adds no title.
        if (type == 0 && 0 <= chenghu)
        {
            name = string.Format("{0}({1})", name, PeopleInfoEnum.GetChengHu((ChengHuType)chenghu));
        }
        string age = LgManager.GetKeyValue(LgManager.GetLgById(4), info.Age().ToString());
        if (info.IsDead())
        {
            age = string.Format(LgManager.GetLgById(468), age);
        }
        // The family list shows savings; the dating list (type 0) replaces this with the person's
        // favour toward the player.
        string other = LgManager.GetKeyValue(LgManager.GetLgById(268), GlobaleData.MoneySplit(info.Deposit.ToString()));
        if (type == 0)
        {
            other = LgManager.GetKeyValue(LgManager.GetLgById(493), info.GetCof(self).ToString());
        }
        // The cell must contain children named text1 to text4; if one is missing, Find returns
        // null and the GetComponent call throws.
        cell.transform.Find("text1").GetComponent<Text>().text = name;
        cell.transform.Find("text2").GetComponent<Text>().text = string.Format("{0} {1}", LgManager.GetSexSymbol(info.Sex), age);
        cell.transform.Find("text3").GetComponent<Text>().text = string.Format("{0} {1}", PeopleInfoEnum.GetXueLiType(info.XueLi), info.GetWorkInfo().GetName());
        cell.transform.Find("text4").GetComponent<Text>().text = other;
    }

    public void Init()
    {
        titleText.text = LgManager.GetLgById(477);
        dateScroList = transform.Find("list").GetComponent<ScroViewList>();
        dateScroList.InitInfo();
        dateScroList.onUpdateDelegate = OnUpdateCellInfo;
        dateScroList.onClickDelegate = DateCellClick;
        // Init leaves the panel hidden; only Show activates it.
        Hide();
    }

    /// <summary>
    /// 还不认识任何人时先相亲一次
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        // Making the panel the last sibling draws it above its siblings.
        transform.SetAsLastSibling();
        List<CellDataInfo> list = new List<CellDataInfo>();
        Game.GameDataManager.GetSelfInfo().GetOppositeSexList(ref list);
        if (list.Count == 0)
        {
            // Candidates are generated before UpdateInfo reads the list, so the first display
            // already contains them.
            GeneralLovers();
        }
        UpdateInfo(true);
        Game.Instance.IsShowFlyUI(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void GeneralLovers()
    {
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        for (int i = 0; i < XiangQinNum; i++)
        {
            FamilyManager.GeneralLover(self);
        }
    }

    private void UpdateInfo(bool b)
    {
        List<CellDataInfo> list = new List<CellDataInfo>();
        Game.GameDataManager.GetSelfInfo().GetOppositeSexList(ref list);
        dateScroList.UpdateShow(list, b);
    }

    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        ChengHuType chengHu = PeopleInfoEnum.GetTeSuGuanXi(Game.GameDataManager.GetSelfInfo(), (PeopleInfo)dataInfo);
        OnPeopleUpdateCell(cell, dataInfo, 0, (int)chengHu);
    }

    /// <summary>
    /// 单元本身打开可做的事；单元里的 -1 按钮是分手
    /// </summary>
    private void DateCellClick(CellDataInfo dataInfo, int type)
    {
        selDateInfo = (PeopleInfo)dataInfo;
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        // selDateInfo is set before this check, so it changes even when the click is rejected.
        if (!Game.GameDataManager.FamilyM.IsCanClick(true))
        {
            return;
        }
        if (selDateInfo.IsDead())
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(284), LogType.LogType_error);
            return;
        }
        bool isLover = self.IsLovers(selDateInfo.PeoPleID);
        // Button -1 only acts on lovers; for a spouse or a candidate it does nothing.
        if (type == -1)
        {
            if (isLover)
            {
                FamilyManager.FenShou(self, selDateInfo);
                ShowResult(string.Format(LgManager.GetLgById(491), selDateInfo.GetName()), true);
            }
            return;
        }
        PopBoxInfo box = new PopBoxInfo(string.Empty);
        box.title = selDateInfo.GetName();
        box.des = LgManager.GetKeyValue(LgManager.GetLgById(493), selDateInfo.GetCof(self).ToString());
        box.btnTitle[0] = LgManager.GetLgById(478);
        // The spouse case is checked before the lover case, so a spouse gets only slots 0 and 1. A
        // lover also gets slot 2, which leads to the proposal, and anyone else gets the confession
        // in slot 1.
        if (self.SpouseID == selDateInfo.PeoPleID)
        {
            box.btnTitle[1] = LgManager.GetLgById(480);
        }
        else if (isLover)
        {
            box.btnTitle[1] = LgManager.GetLgById(480);
            box.btnTitle[2] = LgManager.GetLgById(481);
        }
        else
        {
            box.btnTitle[1] = LgManager.GetLgById(479);
        }
        box.isReport = false;
        box.isShowClose = true;
        box.onClickEvent = DateBoxClick;
        Game.Instance.PopBox.Show(box, 0);
    }

    /// <summary>
    /// 0 约会；1 对相亲对象是表白，对恋人和配偶是亲密；2 求婚
    /// </summary>
    private int DateBoxClick(int type)
    {
        if (type == -1)
        {
            return 0;
        }
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        // isNew must match the layout built in DateCellClick: when it is true, slot 1 was labelled
        // as a confession.
        bool isNew = self.SpouseID != selDateInfo.PeoPleID && !self.IsLovers(selDateInfo.PeoPleID);
        if (type == 0)
        {
            return YueHui(self);
        }
        if (type == 1 && isNew)
        {
            return BiaoBai(self);
        }
        if (type == 1)
        {
            return QinMi(self);
        }
        // Any other type reaches the proposal; slot 2 is shown only for lovers.
        return JieHun(self);
    }

    private int YueHui(PeopleInfo self)
    {
        // The favour check runs first, so a refused date never reaches the stamina call.
        if (selDateInfo.GetCof(self) < GlobaleData.GetHGDToYueHuiLimit())
        {
            Game.Instance.LogTextUI.Show(string.Format(LgManager.GetLgById(482), selDateInfo.GetName()), LogType.LogType_error);
            return 1;
        }
        if (!Game.Instance.TiLiIsEngouth(GetYueHuiTiLi(), true))
        {
            return 1;
        }
        string des = string.Format(LgManager.GetLgById(483), selDateInfo.GetName());
        des += FamilyManager.RandomPeoAttr(self, 1, 30, new List<PeoAttr> { PeoAttr.PeoAttr_xq });
        des += FamilyManager.RandomHaoGanDu(selDateInfo, self, 1, 1f);
        ShowResult(des, false);
        return 1;
    }

    /// <summary>
    /// 好感度够了才会接受表白；被拒绝好感度下降
    /// </summary>
    private int BiaoBai(PeopleInfo self)
    {
        // A refused confession calls RandomHaoGanDu with -1, where dates and intimacy pass 1, and
        // adds its text to the result.
        if (selDateInfo.GetCof(self) < GetCofBiaoBaiLimit())
        {
            string des = string.Format(LgManager.GetLgById(484), selDateInfo.GetName());
            des += FamilyManager.RandomHaoGanDu(selDateInfo, self, -1, 1f);
            ShowResult(des, false);
            return 1;
        }
        Game.GameDataManager.FamilyM.BiaoBai(self, selDateInfo);
        ChengJiuManager chengjiu = Game.GameDataManager.ChengJiuM;
        // A Sex value of true counts as a girl, which matches QinMi's choice of the Sex-true
        // partner as the mother.
        if (selDateInfo.Sex)
        {
            chengjiu.GirlCount += 1;
        }
        else
        {
            chengjiu.BoyCount += 1;
        }
        ShowResult(string.Format(LgManager.GetLgById(485), selDateInfo.GetName()), true);
        return 1;
    }

    private int QinMi(PeopleInfo self)
    {
        int adultAge = GlobaleData.GetAdultAge();
        // Both partners must be at least the adult age; for example, with an adult age of 18, a
        // 17-year-old on either side is refused.
        if (self.Age() < adultAge || selDateInfo.Age() < adultAge)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(488), LogType.LogType_error);
            return 1;
        }
        if (!Game.Instance.TiLiIsEngouth(GetQinMiTiLi(), true))
        {
            return 1;
        }
        string des = string.Format(LgManager.GetLgById(486), selDateInfo.GetName());
        des += FamilyManager.RandomHaoGanDu(selDateInfo, self, 1, 1f);
        // When Qinmi returns true, a report naming the Sex-true partner is added and the same text
        // is appended to the result.
        if (FamilyManager.Qinmi(self, selDateInfo, Game.GameDataManager.Day))
        {
            PeopleInfo mother = self.Sex ? self : selDateInfo;
            string str = string.Format(LgManager.GetLgById(487), mother.GetName());
            Game.GameDataManager.AddReport(str, 0);
            des = string.Format("{0}\n{1}", des, str);
        }
        ShowResult(des, false);
        return 1;
    }

    /// <summary>
    /// 成年、都还没有在世的配偶才能结婚
    /// </summary>
    private int JieHun(PeopleInfo self)
    {
        int adultAge = GlobaleData.GetAdultAge();
        if (self.Age() < adultAge || selDateInfo.Age() < adultAge)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(488), LogType.LogType_error);
            return 1;
        }
        // If either side has a spouse that passes IsCanUse, the marriage is blocked.
        if (PeopleInfo.IsCanUse(self.Spouse()) || PeopleInfo.IsCanUse(selDateInfo.Spouse()))
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(489), LogType.LogType_error);
            return 1;
        }
        FamilyManager.JieHun(self, selDateInfo, 0);
        Game.GameDataManager.ChengJiuM.MarryCount += 1;
        ShowResult(string.Format(LgManager.GetLgById(490), self.GetName(), selDateInfo.GetName()), true);
        return 1;
    }

    private void ShowResult(string des, bool isReport)
    {
        PopBoxInfo box = new PopBoxInfo(des);
        box.btnTitle[0] = LgManager.GetLgById(10);
        // Callers pass true for a break-up, an accepted confession and a marriage, and false
        // otherwise.
        box.isReport = isReport;
        box.onClickEvent = ResultBoxClick;
        Game.Instance.PopBox.Show(box, 0);
    }

    private int ResultBoxClick(int type)
    {
        // Re-reads the contact list so that relationship and favour changes show once the result
        // box closes.
        UpdateInfo(false);
        return 0;
    }

    public void BackClick()
    {
        // The main info is refreshed first, then the panel hides and the floating UI is switched
        // off.
        Game.Instance.UpdateInfo();
        Hide();
        Game.Instance.IsShowFlyUI(false);
    }
}
