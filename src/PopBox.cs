/*
 * Shows one PopBoxInfo at a time. Show copies the title, text and up to three button labels into
 * the UI and remembers the info in curInfo. BtnClick passes the pressed index to that info's
 * callback. It hides the box only when the callback returns 0 and curInfo is still the same
 * object, so a callback that calls Show with a new info keeps the new box visible. Init sets the
 * close button's label and hides the box.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 弹框：显示 PopBoxInfo。按钮调用 onClickEvent(下标)，关闭按钮调用 onClickEvent(-1)；
/// 回调返回 0 时关闭弹框（回调里换成了别的弹框就不关），返回 1 保持打开
/// </summary>
public class PopBox : MonoBehaviour
{
    [SerializeField] Text titleText;
    [SerializeField] Text desText;
    [SerializeField] Text moneyText;
    [SerializeField] Button btn0;
    [SerializeField] Button btn1;
    [SerializeField] Button btn2;
    [SerializeField] Button closeBtn;

    private PopBoxInfo curInfo;

    public void Init()
    {
        closeBtn.transform.Find("Text").GetComponent<Text>().text = LgManager.GetLgById(542);
        Hide();
    }

    public void Show(PopBoxInfo info, int type = 0)
    {
        curInfo = info;
        titleText.text = info.title;
        desText.text = info.des;
        Button[] btns = { btn0, btn1, btn2 };
        for (int i = 0; i < btns.Length; i++)
        {
            string btnTitle = info.btnTitle[i];
            // A null or empty label hides that button, and reading btnTitle[0..2] needs at least
            // three entries, which PopBoxInfo creates.
            btns[i].gameObject.SetActive(!string.IsNullOrEmpty(btnTitle));
            btns[i].transform.Find("Text").GetComponent<Text>().text = btnTitle ?? string.Empty;
        }
        closeBtn.gameObject.SetActive(info.isShowClose);
        moneyText.gameObject.SetActive(info.isShowMoney);
        if (info.isShowMoney)
        {
            // The deposit line is only filled when it is shown. It shows the player family's
            // deposit, formatted by MoneySplit.
            moneyText.text = LgManager.GetKeyValue(LgManager.GetLgById(29), GlobaleData.MoneySplit(Game.GameDataManager.FamilyM.GetSelfDeposit().ToString()));
        }
        // Empty descriptions never go into the report list, and isReport lets callers such as the
        // purchase question skip it.
        if (info.isReport && info.des != string.Empty)
        {
            Game.GameDataManager.AddReport(info.des, 0);
        }
        gameObject.SetActive(true);
        // Moving to the last sibling makes the box draw above the other panels under the same
        // parent.
        transform.SetAsLastSibling();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public string GetCurDes()
    {
        return curInfo == null ? string.Empty : curInfo.des;
    }

    /// <summary>
    /// 按钮 0..2，关闭按钮是 -1
    /// </summary>
    public void BtnClick(int type)
    {
        PopBoxInfo info = curInfo;
        // Clicks while hidden, or before any Show, are ignored.
        if (!gameObject.activeSelf || info == null)
        {
            return;
        }
        int ret = 0;
        if (info.onClickEvent != null)
        {
            ret = info.onClickEvent(type);
        }
        // Reference check: if the callback opened another box, curInfo now points to it, so the
        // box is not hidden.
        if (ret == 0 && curInfo == info)
        {
            Hide();
        }
    }
}
