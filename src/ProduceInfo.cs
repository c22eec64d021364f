/*
 * A company the player can own. Its type picks a fixed price from the prices table, and its
 * quarterly income is that price divided by 40. JiDuEndSettlementt credits the income to the
 * player's money. Save and Open write and read the type, the owned flag and the purchase day as
 * attributes of one produce element.
 */
using System.Xml;

/// <summary>
/// 公司（产业）：买下后每季度给玩家分红
/// </summary>
public class ProduceInfo : CellDataInfo
{
    /** 每家公司的价格，下标是 ProduceType */
    private static long[] prices = new long[]
    {
        300000, 800000, 2000000, 5000000, 10000000, 20000000, 50000000, 100000000, 200000000, 500000000
    };

    public ProduceInfo() : base()
    {
    }

    public ProduceType Producetype { get; set; }

    public bool IsUnLock { get; set; }

    public int BuyDay { get; set; }

    public override string GetName()
    {
        return PeopleInfoEnum.GetProduceName(Producetype);
    }

    public long GetPrice()
    {
        // The type is used directly as the index, so only values 0..9 have a price.
        return prices[(int)Producetype];
    }

    /// <summary>
    /// 每季度收入是价格的四十分之一
    /// </summary>
    public long GetIncome()
    {
        // Integer division. For example, 300000 / 40 gives 7500 per quarter, so the price comes
        // back after 40 quarters.
        return GetPrice() / 40;
    }

    public void JiDuEndSettlementt()
    {
        Game.GameDataManager.FamilyM.AddSelfMoney(GetIncome(), BillType.BillType_othershouru);
    }

    public override string Save()
    {
        return string.Format("<produce type=\"{0}\" isunlock=\"{1}\" buyday=\"{2}\" />", (int)Producetype, IsUnLock ? 1 : 0, BuyDay);
    }

    public override void Open(XmlElement elm)
    {
        Producetype = (ProduceType)int.Parse(elm.GetAttribute("type"));
        // Saved as 1 or 0, and any other number reads back as not owned. A missing attribute comes
        // back empty and makes int.Parse throw.
        IsUnLock = int.Parse(elm.GetAttribute("isunlock")) == 1;
        BuyDay = int.Parse(elm.GetAttribute("buyday"));
    }
}
