/*
 * Plays quarters through the turn driver. It checks the 90-day step and the screen lock, that an
 * event's popup holds the day until it is closed, the parents' budget, the first birthday, the
 * refusal for a dead player, the kindergarten offer and death past the predicted day.
 */
using Xunit;

/// <summary>Playing quarters: the turn driver, the settlements and the life events.</summary>
public class QuarterTest : SceneTest
{
    [Fact]
    public void AQuarterPlaysToItsEndAndMovesTheDateBy90Days()
    {
        NewGame();
        int day = Data.Day;
        Do("call Game/funcUI NextClick");
        Assert.True(Game.TurnBased.IsBegin);
        // While the quarter runs, the lock node covers the main screen; it is hidden again once
        // the quarter has ended.
        Assert.True(Game.Instance.FuncUI.transform.Find("lockNode").gameObject.activeSelf);

        PlayQuarter();

        Assert.Equal(day + 90, Data.Day);
        Assert.False(Game.Instance.FuncUI.transform.Find("lockNode").gameObject.activeSelf);
        TimeInfo info = Data.GetTimeInfo();
        Assert.Contains(string.Format("timeText: {0}年{1}月{2}日", info.year, info.month, info.day), Screen);
    }

    [Fact]
    public void ADueEventFiresOnceAndTheDayWaitsForItsPopup()
    {
        NewGame();
        int day = Data.Day;
        // The event falls due 30 days into the quarter, and its popup text starts with "tips
        // month".
        Data.GameEventM.AddGameEvent(new TestTipsEvent(day + 30));
        Do("call Game/funcUI NextClick");
        int shown = 0;
        // The loop stops after 1000 steps or when the quarter ends. Each step closes any popup or
        // runs a frame.
        for (int i = 0; i < 1000 && Game.TurnBased.IsBegin; i++)
        {
            if (IsPopBoxShow && Game.Instance.PopBox.GetCurDes().StartsWith("tips month"))
            {
                shown++;
                Assert.Equal(day + 30, Data.Day);
                // Twenty frames with the popup open must not advance the day.
                Do("run 20");
                Assert.Equal(day + 30, Data.Day);
            }
            Do(IsPopBoxShow ? "call Game/popBox BtnClick 0" : "run");
        }
        Assert.Equal(1, shown);
    }

    [Fact]
    public void TheBudgetIsTheParentsBillsAndTheChangeOfTheirDeposit()
    {
        Do("call Game/mainUI NewGameClick");
        // Rerolls, at most 100 times, until the father has two or more children.
        for (int i = 0; i < 100 && Self.Father().GetChildrenNum() < 2; i++)
        {
            Do("call Game/newlifeui RandomClick");
        }
        Do("call Game/newlifeui BeginClick");
        System.Numerics.BigInteger deposit = Self.Father().Deposit + Self.Mother().Deposit;
        string budget = PlayToBudget();
        long zhichu = 0;
        long shouru = 0;
        foreach (PeopleInfo parent in new[] { Self.Father(), Self.Mother() })
        {
            foreach (BillInfo bill in parent.GetBillinfoList().Values)
            {
                // Bills of the dailylife, xuefei and naifen types count as spending, and all
                // others as income.
                bool isSpending = bill.billtype == BillType.BillType_dailylife || bill.billtype == BillType.BillType_xuefei || bill.billtype == BillType.BillType_naifen;
                if (isSpending)
                {
                    zhichu += bill.money;
                }
                else
                {
                    shouru += bill.money;
                }
            }
        }
        Assert.True(shouru > 0 && zhichu > 0);
        Assert.Contains(LgManager.GetKeyValue(LgManager.GetLgById(21), GlobaleData.MoneySplit(zhichu)), budget);
        Assert.Contains(LgManager.GetKeyValue(LgManager.GetLgById(22), GlobaleData.MoneySplit(shouru)), budget);
        // Text 26 shows the combined change in the parents' deposits across the quarter.
        Assert.Contains(LgManager.GetKeyValue(LgManager.GetLgById(26), GlobaleData.MoneySplit((Self.Father().Deposit + Self.Mother().Deposit - deposit).ToString())), budget);
    }

    [Fact]
    public void SeveralQuartersBringTheFirstBirthday()
    {
        NewGame();
        // Five quarters are 450 days.
        for (int i = 0; i < 5; i++)
        {
            PlayQuarter();
        }
        Assert.Equal(1, Self.Age());
        Assert.Contains("是你的生日", string.Join("\n", Data.GetReportList()));
    }

    [Fact]
    public void NextOnADeadPlayerIsRefused()
    {
        NewGame();
        Self.SetDead(Data.Day);
        int day = Data.Day;

        Do("call Game/funcUI NextClick");

        Assert.False(Game.TurnBased.IsBegin);
        Assert.Contains(LgManager.GetLgById(416), Screen);
        // Ten frames after the refused Next must leave the date unchanged.
        Do("run 10");
        Assert.Equal(day, Data.Day);
    }

    [Fact]
    public void AtSchoolAgeThePlayerIsOfferedKindergarten()
    {
        NewGame();
        SetAge(Self, 3);
        PlayQuarter();
        Assert.True(Game.Instance.SchoolUI.gameObject.activeSelf);
        Assert.Contains(PeopleInfoEnum.GetSchoolNameStr(SchoolType.School_youeryuan, 0), Screen);
    }

    [Fact]
    public void ThePlayerDiesOnTheQuarterEndAfterThePredictedDay()
    {
        NewGame();
        Self.DateOfYuJiDead = Data.Day + 10;
        PlayQuarter();
        Assert.True(Self.IsDead());
        // The death is recorded on the day before the current date, the last day of the quarter
        // that passed the predicted day.
        Assert.Equal(Data.Day - 1, Self.DateOfDead);
    }
}
