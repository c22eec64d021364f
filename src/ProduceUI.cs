/*
 * Lists the companies and handles buying them. Show asks the family manager for the company list
 * and hands it to the scroll list, whose update callback fills in each cell's name, price, income
 * and owned mark. Clicking an unowned company stores it in selDateInfo and opens a two-button
 * PopBox whose callback, BuyBoxClick, does the purchase. BuyBoxClick reads selDateInfo when the
 * player answers, not when the box opens. After a purchase the list is redrawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 公司界面：10家公司，买下后每季度分红
/// </summary>
public class ProduceUI : MonoBehaviour, IUIManager
{
    [SerializeField] Text titleText;

    private ScroViewList dateScroList;
    private ProduceInfo selDateInfo;

    public void Init()
    {
        titleText.text = LgManager.GetLgById(504);
        // Needs a child named list with a ScroViewList. The delegates are set before any
        // UpdateShow so that cells are drawn and clickable.
        dateScroList = transform.Find("list").GetComponent<ScroViewList>();
        dateScroList.InitInfo();
        dateScroList.onUpdateDelegate = OnUpdateCellInfo;
        dateScroList.onClickDelegate = DateCellClick;
        Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
        UpdateInfo(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void UpdateInfo(bool b)
    {
        List<CellDataInfo> list = new List<CellDataInfo>();
        // GetProduceList fills the list that is passed in.
        Game.GameDataManager.FamilyM.GetProduceList(ref list);
        dateScroList.UpdateShow(list, b);
    }

    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        ProduceInfo info = (ProduceInfo)dataInfo;
        cell.transform.Find("text1").GetComponent<Text>().text = info.GetName();
        cell.transform.Find("text2").GetComponent<Text>().text = LgManager.GetKeyValue(LgManager.GetLgById(505), GlobaleData.MoneySplit(info.GetPrice()));
        cell.transform.Find("text3").GetComponent<Text>().text = string.Format(LgManager.GetLgById(467), GlobaleData.MoneySplit(info.GetIncome()));
        cell.transform.Find("text4").GetComponent<Text>().text = info.IsUnLock ? LgManager.GetLgById(506) : string.Empty;
    }

    private void DateCellClick(CellDataInfo dataInfo, int type)
    {
        // Stored before the checks below. BuyBoxClick later buys whatever this field holds.
        selDateInfo = (ProduceInfo)dataInfo;
        // When the family manager refuses the click, no box opens.
        if (!Game.GameDataManager.FamilyM.IsCanClick(true))
        {
            return;
        }
        // Companies already owned only show a message.
        if (selDateInfo.IsUnLock)
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(506), LogType.LogType_error);
            return;
        }
        PopBoxInfo box = new PopBoxInfo(string.Format(LgManager.GetLgById(507), selDateInfo.GetName(), GlobaleData.MoneySplit(selDateInfo.GetPrice())));
        box.btnTitle[0] = LgManager.GetLgById(10);
        box.btnTitle[1] = LgManager.GetLgById(94);
        // The question is kept out of the reports; a successful purchase is reported separately
        // below.
        box.isReport = false;
        box.onClickEvent = BuyBoxClick;
        Game.Instance.PopBox.Show(box, 0);
    }

    /// <summary>
    /// 存款不够时保持弹框，不买
    /// </summary>
    private int BuyBoxClick(int type)
    {
        // Any answer other than button 0, including close (-1), returns 0, which closes the box
        // without buying.
        if (type != 0)
        {
            return 0;
        }
        FamilyManager family = Game.GameDataManager.FamilyM;
        long price = selDateInfo.GetPrice();
        // Too little deposit: returning 1 keeps the box open so the player can retry or cancel.
        if (!family.SelfDespotIsEnough(price, true))
        {
            return 1;
        }
        // Money is deducted first, then the company is marked owned, stamped with today's day and
        // given to the family.
        family.AddSelfMoney(-price, BillType.BillType_dailylife);
        selDateInfo.IsUnLock = true;
        selDateInfo.BuyDay = Game.GameDataManager.Day;
        family.AddProduceInfo(selDateInfo);
        Game.GameDataManager.ChengJiuM.ProduceSize += 1;
        string str = string.Format(LgManager.GetLgById(508), selDateInfo.GetName());
        Game.Instance.LogTextUI.Show(str, LogType.LogType_good);
        Game.GameDataManager.AddReport(str, 0);
        UpdateInfo(false);
        return 0;
    }

    public void BackClick()
    {
        // Refreshes the main game display before hiding this panel.
        Game.Instance.UpdateInfo();
        Hide();
    }
}
