using System.Collections.Generic;
using Xunit;

/// <summary>New life: the rolled family, the main screen, and the people rules they rest on.</summary>
public class NewLifeTest : SceneTest
{
    [Fact]
    public void NewGameEndsOnTheMainScreenWithTheRolledPlayer()
    {
        Do("call Game/mainUI NewGameClick");
        Assert.Contains("Game/newlifeui/selfText: 姓名：" + Self.GetName(), Screen);
        Do("call Game/newlifeui BeginClick");

        string screen = Screen;
        Assert.Contains("Game/funcUI/nametext: 姓名：" + Self.GetName(), screen);
        Assert.Contains("Game/funcUI/agetext: 年龄：0", screen);
        Assert.Contains(Self.GetName() + "出生了", screen);
        Assert.DoesNotContain("Game/mainUI", screen);
    }

    [Fact]
    public void ThePlayerIsBornTodayToMarriedWorkingParentsWithSavings()
    {
        NewGame();
        PeopleInfo father = Self.Father();
        PeopleInfo mother = Self.Mother();

        Assert.Equal(Data.Day, Self.DateOfBirth);
        Assert.Equal(1, Data.GetTimeInfo().jiduday);
        Assert.Equal(mother.PeoPleID, father.SpouseID);
        Assert.Equal(father.PeoPleID, mother.SpouseID);
        Assert.False(father.Sex);
        Assert.True(mother.Sex);
        foreach (PeopleInfo parent in new[] { father, mother })
        {
            Assert.True(parent.GetWages() > 0);
            Assert.True(parent.Deposit > 0);
            Assert.Contains(Self.PeoPleID, ChildIds(parent));
        }
    }

    [Fact]
    public void RollingAgainGivesANewFamily()
    {
        Do("call Game/mainUI NewGameClick");
        PeopleInfo oldSelf = Self;
        Do("call Game/newlifeui RandomClick");

        Assert.NotSame(oldSelf, Self);
        Assert.NotSame(oldSelf, Data.PeopleM.GetPeopleInfo(oldSelf.PeoPleID));
        Assert.Contains("姓名：" + Self.GetName(), Screen);
    }

    [Fact]
    public void AgeCountsWholeYearsAndQuartersCountFromTheBirthQuarter()
    {
        NewGame();
        int birth = Self.DateOfBirth;

        Assert.Equal(0, Self.Age2(birth + 359));
        Assert.Equal(1, Self.Age2(birth + 360));
        Assert.Equal(0, Self.Age2(birth - 100));
        Assert.Equal(0, Self.HaveBirthJiDu(birth + 89));
        Assert.Equal(1, Self.HaveBirthJiDu(birth + 90));
        Assert.Equal(72, Self.HaveBirthJiDu(birth + 18 * 360));
    }

    [Fact]
    public void MoneyIsBilledAsSpendingOrIncomeByItsType()
    {
        NewGame();
        PeopleInfo father = Self.Father();
        BigInteger2.BigInteger before = father.Deposit;
        father.ResetBill();

        father.AddMoney(-300, BillType.BillType_dailylife);
        father.AddMoney(100, BillType.BillType_dailylife);
        father.AddMoney(500, BillType.BillType_wages);

        Dictionary<BillType, BillInfo> bills = father.GetBillinfoList();
        Assert.Equal(200, bills[BillType.BillType_dailylife].money);
        Assert.Equal(500, bills[BillType.BillType_wages].money);
        Assert.True(father.Deposit == before + 300);
    }

    [Fact]
    public void AttributesStayWithinTheirRange()
    {
        NewGame();
        Self.SetPeoAttr(PeoAttr.PeoAttr_qs, 1000f);
        Self.AddPeoAttr(PeoAttr.PeoAttr_zs, -1000);

        Assert.Equal(GlobaleData.PeoAttrMax(), Self.GetPeoAttr(PeoAttr.PeoAttr_qs));
        Assert.Equal(0f, Self.GetPeoAttr(PeoAttr.PeoAttr_zs));
    }

    private static List<int> ChildIds(PeopleInfo parent)
    {
        List<CellDataInfo> children = new List<CellDataInfo>();
        parent.GetChildrenList(ref children, false);
        return children.ConvertAll(c => ((PeopleInfo)c).PeoPleID);
    }
}
