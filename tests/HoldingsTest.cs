/*
 * Plays houses, genes, dice, sports and companies through scene commands, then checks deposits,
 * dates, counters and screen text. Most tests start from NewRichAdult so that money and stamina
 * never block an action. The refusal test starts from a newborn instead. House reads whatever data
 * is bound to a cell of the house screen, so that screen must be open when it is called.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using Xunit;

/// <summary>Houses, genes, dice, sports, companies and the assets screen.</summary>
public class HoldingsTest : SceneTest
{
    /// <summary>
    /// Makes the player 30, credits 100,000,000 as other income and fills stamina to its maximum.
    /// </summary>
    private void NewRichAdult()
    {
        NewGame();
        SetAge(Self, 30);
        Self.AddMoney(100000000, BillType.BillType_othershouru);
        Data.FamilyM.TiLi = GlobaleData.GetTiLiMax();
    }

    private static FangChanInfo FirstHouse => House(0);

    /// <summary>
    /// Being expression-bodied, FirstHouse reads cell0 again on every access instead of keeping one
    /// object.
    /// </summary>
    private static FangChanInfo House(int cell) => (FangChanInfo)Game.Instance.FangchanUI.transform.Find("list/cell" + cell).GetComponent<ScroViewCell>().Data;

    [Fact]
    public void AHouseIsBoughtSoldAndBoughtAgainAndTheLossShowsInTheBudget()
    {
        NewGame();
        SetAge(Self, 30);
        Do("call Game/funcUI FangChanClick");
        FangChanInfo house = FirstHouse;
        long price = house.GetSellPrice();
        // The third house must cost more than the first, so the list does not hold one flat price.
        Assert.True(House(2).GetSellPrice() > price);
        Self.AddMoney(3 * price, BillType.BillType_othershouru);
        // Clearing the bills here leaves only this test's buys and its sale in the budget that is
        // summed later.
        Self.ResetBill();
        BigInteger deposit = Self.Deposit;
        Do("call Game/fangchanui/list/cell0 BtnClick 0", "call Game/popBox BtnClick 0");
        Assert.Equal(Data.Day, house.BuyDate);
        // A purchase costs the sell price times 1.1f, truncated to a long. For a price of 1000
        // that is 1100.
        Assert.True(Self.Deposit == deposit - (long)(price * 1.1f));
        Assert.Contains("fangchanui/list/cell0/buyinfo", Screen);

        // Confirming on an owned house sells it for exactly its sell price, so one buy and sale
        // loses a tenth: 100 for a price of 1000.
        Do("call Game/fangchanui/list/cell0 BtnClick 0", "call Game/popBox BtnClick 0");
        Assert.Equal(0, house.BuyDate);
        Assert.True(Self.Deposit == deposit - (long)(price * 1.1f) + price);

        Do("call Game/fangchanui/list/cell0 BtnClick 0", "call Game/popBox BtnClick 0");
        Assert.Equal(Data.Day, FirstHouse.BuyDate);
        // Two buys and one sale: with a price of 1000 the deposit ends 2 × 1100 − 1000 = 1200
        // lower.
        Assert.True(Self.Deposit == deposit - 2 * (long)(price * 1.1f) + price);

        Do("call Game/fangchanui BackClick");
        Assert.Contains("Game/funcUI/fangchangNode [shown]", Screen);
        string budget = PlayToBudget();
        // Bills of the dailylife, xuefei and naifen types are negated as spending, and every other
        // type is added.
        long balance = Self.GetBillinfoList().Values.Sum(b => b.billtype == BillType.BillType_dailylife || b.billtype == BillType.BillType_xuefei || b.billtype == BillType.BillType_naifen ? -b.money : b.money);
        Assert.True(balance < -1000);
        // Text 25 shows the loss with invariant thousands separators: a balance of −1200 appears
        // as "¥-1,200".
        Assert.Contains(LgManager.GetKeyValue(LgManager.GetLgById(25), "¥-" + (-balance).ToString("N0", CultureInfo.InvariantCulture)), budget);
    }

    [Fact]
    public void AHouseOrAGeneBeyondTheDepositIsRefused()
    {
        NewGame();
        // A newborn cannot pay for the house, so BuyDate stays 0 and the popup with text 91 stays
        // open.
        Do("call Game/funcUI FangChanClick", "call Game/fangchanui/list/cell0 BtnClick 0", "call Game/popBox BtnClick 0");
        Assert.Equal(0, FirstHouse.BuyDate);
        Assert.True(IsPopBoxShow);
        Assert.Contains(LgManager.GetLgById(91), Screen);

        // Button 1 closes that popup first. A -2 press on a gene cell asks to unlock it, and after
        // the refusal no gene info of that type exists.
        Do("call Game/popBox BtnClick 1", "call Game/funcUI GeneClick", "call Game/geneui/list/cell0 BtnClick -2", "call Game/popBox BtnClick 0");
        Assert.Null(Data.FamilyM.GetGeneInfo(GeneType.GeneType_qs));
    }

    [Fact]
    public void AGeneIsUnlockedAndResearched()
    {
        NewRichAdult();
        BigInteger deposit = Self.Deposit;
        Do("call Game/funcUI GeneClick", "call Game/geneui/list/cell0 BtnClick -2", "call Game/popBox BtnClick 0");
        GeneInfo gene = Data.FamilyM.GetGeneInfo(GeneType.GeneType_qs);
        Assert.True(gene.IsUnLock);
        Assert.Equal(0, gene.GetLevel());
        Assert.True(Self.Deposit == deposit - gene.GetUnLockCost());
        Assert.Contains("geneui/list/cell0/name: " + gene.GetName(), Screen);

        deposit = Self.Deposit;
        long cost = gene.GetUpGradeCost();
        // A -1 press starts an upgrade, which is accepted with button 1. Just after paying, the
        // remaining time equals the cooldown minus one.
        Do("call Game/geneui/list/cell0 BtnClick -1", "call Game/popBox BtnClick 1");
        Assert.True(Self.Deposit == deposit - cost);
        Assert.Equal(gene.GetUpGradeCD() - 1, gene.GetUpgradeTime());
        int today = Data.Day;
        // One day before the upgrade ends, another -1 press shows text 207. The real day is
        // restored before the quarter is played.
        Data.Day = gene.upgradeEndTime - 1;
        Do("call Game/geneui/list/cell0 BtnClick -1");
        Assert.Contains(LgManager.GetLgById(207), Screen);
        Data.Day = today;
        Do("call Game/geneui BackClick");
        PlayQuarter();
        Assert.Equal(1, gene.GetLevel());
    }

    [Fact]
    public void DiceAreRolledAndAStakeBeyondTheDepositIsRefused()
    {
        NewRichAdult();
        BigInteger deposit = Self.Deposit;
        // The 400 frames let the roll of the 20000 stake finish and show its points.
        Do("call Game/duboUI Show", "type Game/duboUI/inputfield 20000", "call Game/duboUI BtnClick 0", "run 400");
        Assert.Contains("Game/duboUI/pointText: ", Screen);
        bool win = Self.Deposit > deposit;
        // A win leaves the deposit 80000 higher, four times the stake. A loss leaves it 20000
        // lower.
        Assert.True(Self.Deposit == (win ? deposit + 80000 : deposit - 20000));

        // 900,000,000 exceeds the deposit of roughly 100,000,000, so text 69 shows. A roll of
        // 10000 straight after shows text 441.
        Do("type Game/duboUI/inputfield 900000000", "call Game/duboUI BtnClick 0");
        Assert.Contains(LgManager.GetLgById(69), Screen);
        Do("type Game/duboUI/inputfield 10000", "call Game/duboUI BtnClick 0");
        Assert.Contains(LgManager.GetLgById(441), Screen);
    }

    [Fact]
    public void PractisingASportRaisesItsLevelAndTheTopCounts()
    {
        NewRichAdult();
        int tili = Data.FamilyM.TiLi;
        Do("call Game/funcUI YunDongClick", "call Game/yundongui/list/cell0 BtnClick 0");
        YunDongInfo paobu = Data.FamilyM.GetYungDongInfo(YunDongType.YunDongType_paobu);
        // An unpractised sport reads -1, as the xiangqi check at the end shows, so one practice of
        // running brings it to 0 and costs 20 stamina.
        Assert.Equal(0, paobu.Level);
        Assert.Equal(tili - 20, Data.FamilyM.TiLi);
        Assert.Contains("yundongui/list/cell0/text2: " + PeopleInfoEnum.PaoBuName(0), Screen);

        // From two below the maximum, a single practice already counts as the maximum and raises
        // the running counter to 1. Practising again shows text 501.
        paobu.Level = YunDongInfo.GetMaxLevel(YunDongType.YunDongType_paobu) - 2;
        Do("call Game/yundongui/list/cell0 BtnClick 0");
        Assert.True(paobu.IsMaxLevel());
        Assert.Equal(1, Data.ChengJiuM.PaoBuMaxCount);
        Do("call Game/yundongui/list/cell0 BtnClick 0");
        Assert.Contains(LgManager.GetLgById(501), Screen);

        // With stamina 0 and the refill time set to today, practising xiangqi in cell1 is refused
        // with text 370, and its level stays -1.
        Data.FamilyM.TiLi = 0;
        Data.FamilyM.SetAddTiLiTime(Data.Day);
        Do("call Game/yundongui/list/cell1 BtnClick 0");
        Assert.Contains(LgManager.GetLgById(370), Screen);
        Assert.Equal(-1, Data.FamilyM.GetYungDongInfo(YunDongType.YunDongType_xiangqi).Level);
    }

    [Fact]
    public void ACompanyIsBoughtAndPaysItsIncomeAtTheQuarterEnd()
    {
        NewRichAdult();
        Do("call Game/funcUI GongSiClick", "call Game/produceui/list/cell0 BtnClick 0", "call Game/popBox BtnClick 0");
        List<CellDataInfo> list = new List<CellDataInfo>();
        // GetProduceList yields the bought company first, unlocked, and the company counter reads
        // 1.
        Data.FamilyM.GetProduceList(ref list);
        ProduceInfo company = (ProduceInfo)list[0];
        Assert.True(company.IsUnLock);
        Assert.Equal(1, Data.ChengJiuM.ProduceSize);
        Self.ResetBill();

        Do("call Game/produceui BackClick");
        PlayToBudget();
        // The bills were cleared after buying, so this other income comes from the quarter. The >=
        // comparison leaves room for income beyond the company's.
        Assert.True(Self.GetBillinfoList()[BillType.BillType_othershouru].money >= company.GetIncome());
    }

    [Fact]
    public void TheAssetsScreenShowsMoneyHousesAndCompanies()
    {
        NewRichAdult();
        Do("call Game/funcUI FangChanClick", "call Game/fangchanui/list/cell0 BtnClick 0", "call Game/popBox BtnClick 0",
            "call Game/funcUI GongSiClick", "call Game/produceui/list/cell0 BtnClick 0", "call Game/popBox BtnClick 0");

        // The assets screen is reached by switching the game state directly rather than through a
        // button.
        Do("call Game SetGameState GameState_zichanUI");

        string screen = Screen;
        // The screen must show the deposit as formatted by MoneySplit, the first house's name and
        // the first company type's name.
        Assert.Contains(GlobaleData.MoneySplit(Self.Deposit.ToString()), screen);
        Assert.Contains(FirstHouse.GetName(), screen);
        Assert.Contains(PeopleInfoEnum.GetProduceName(ProduceType.ProduceType_0), screen);
    }
}
