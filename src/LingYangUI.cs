/*
 * Lists the children FamilyManager offers for adoption. On a click it checks that clicks are
 * allowed and that the player has reached the adoption age, then asks for confirmation. Confirming
 * links the child to the player, removes it from the offer list, counts the adoption, logs and
 * reports it, then redraws the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 领养界面：列出可以领养的孩子，年满领养年龄才可以领养
/// </summary>
public class LingYangUI : MonoBehaviour, IUIManager
{
    [SerializeField] Text titleText;

    private ScroViewList dateScroList;
    private PeopleInfo selDateInfo;

    public void Init()
    {
        titleText.text = LgManager.GetLgById(495);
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
        Game.GameDataManager.FamilyM.GetLingYangList(ref list);
        dateScroList.UpdateShow(list, b);
    }

    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        XiangQinUI.OnPeopleUpdateCell(cell, dataInfo, 1, -1);
    }

    private void DateCellClick(CellDataInfo dataInfo, int type)
    {
        // Stored before the checks because LingYangBoxClick reads it later, when the box is
        // answered.
        selDateInfo = (PeopleInfo)dataInfo;
        if (!Game.GameDataManager.FamilyM.IsCanClick(true))
        {
            return;
        }
        int age = GlobaleData.GetLingYangAge();
        // If the player is too young, an error line names the required age and no box opens.
        if (Game.GameDataManager.GetSelfInfo().Age() < age)
        {
            Game.Instance.LogTextUI.Show(string.Format(LgManager.GetLgById(497), age), LogType.LogType_error);
            return;
        }
        PopBoxInfo box = new PopBoxInfo(string.Format(LgManager.GetLgById(496), selDateInfo.GetName()));
        box.title = LgManager.GetLgById(495);
        box.btnTitle[0] = LgManager.GetLgById(10);
        box.btnTitle[1] = LgManager.GetLgById(94);
        box.isReport = false;
        box.onClickEvent = LingYangBoxClick;
        Game.Instance.PopBox.Show(box, 0);
    }

    private int LingYangBoxClick(int type)
    {
        // Only the first button (type 0) adopts; any other button closes the box with no change.
        if (type != 0)
        {
            return 0;
        }
        FamilyManager family = Game.GameDataManager.FamilyM;
        FamilyManager.LingYangChild(family.SelfInfo, selDateInfo);
        // Removed after LingYangChild so the child is no longer offered once the list is redrawn.
        family.RemoveLingYanChild(selDateInfo);
        Game.GameDataManager.ChengJiuM.LingYangChildNum += 1;
        string str = string.Format(LgManager.GetLgById(498), selDateInfo.GetName());
        Game.Instance.LogTextUI.Show(str, LogType.LogType_good);
        Game.GameDataManager.AddReport(str, 0);
        UpdateInfo(false);
        return 0;
    }

    public void BackClick()
    {
        // Refreshes the main game view before hiding, so changes made here show up there.
        Game.Instance.UpdateInfo();
        Hide();
    }
}
