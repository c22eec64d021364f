/*
 * Rebuilds the assets panel as one block of text each time Show runs. The block holds a deposit
 * line, then a heading followed by every bought property at its selling price, then a heading
 * followed by every unlocked produce item with its income put into text 467. Init must run first
 * to set the title and hide the panel, and BackClick hides it again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 资产界面：玩家的存款、房产和公司
/// </summary>
public class ZiChanUI : MonoBehaviour, IUIManager
{
    [SerializeField] Text titleText;
    [SerializeField] Text desText;

    public void Init()
    {
        titleText.text = LgManager.GetLgById(464);
        Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        // Moving the panel to last sibling makes it draw above the other UI under the same parent.
        transform.SetAsLastSibling();
        UpdateInfo();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void UpdateInfo()
    {
        FamilyManager family = Game.GameDataManager.FamilyM;
        List<string> lines = new List<string>();
        lines.Add(LgManager.GetKeyValue(LgManager.GetLgById(29), GlobaleData.MoneySplit(family.GetSelfDeposit().ToString())));

        lines.Add(LgManager.GetLgById(465));
        List<CellDataInfo> fangchanList = new List<CellDataInfo>();
        family.GetFangChanList(ref fangchanList);
        // The foreach casts each list item to FangChanInfo, so any other CellDataInfo type in the
        // list would throw InvalidCastException.
        foreach (FangChanInfo info in fangchanList)
        {
            if (info.BuyDate != 0)
            {
                lines.Add(LgManager.GetKeyValue(info.GetName(), GlobaleData.MoneySplit(info.GetSellPrice())));
            }
        }

        lines.Add(LgManager.GetLgById(466));
        List<CellDataInfo> produceList = new List<CellDataInfo>();
        family.GetProduceList(ref produceList);
        foreach (ProduceInfo info in produceList)
        {
            if (info.IsUnLock)
            {
                lines.Add(LgManager.GetKeyValue(info.GetName(), string.Format(LgManager.GetLgById(467), GlobaleData.MoneySplit(info.GetIncome()))));
            }
        }
        desText.text = string.Join("\n", lines);
    }

    public void BackClick()
    {
        Hide();
    }
}
