/*
 * Plays claiming achievements, entering codes, an ad stamina refill, ending a life, and the three
 * rebirth paths: inheriting as a child, reviving once and starting anew. EndLife reaches death
 * through the settings screen, and the later tests start from it.
 */
using Xunit;

/// <summary>Achievements, settings, stamina, death, the obituary and the rebirth choices.</summary>
public class LifeTest : SceneTest
{
    [Fact]
    public void AFinishedAchievementIsClaimedOnce()
    {
        NewGame();
        // A work count of 1 completes the achievement in cell8, which pays 1000 once. Claiming it
        // again, or claiming the unfinished cell9, leaves the deposit unchanged.
        Data.ChengJiuM.WorkCount = 1;
        System.Numerics.BigInteger deposit = Self.Deposit;
        Do("call Game/funcUI ChengJiuCLick", "call Game/chengjiuUI/list/cell8 BtnClick 0");
        Assert.True(Self.Deposit == deposit + 1000);
        Assert.Contains("chengjiuUI/list/cell8/text3: 1/1  " + LgManager.GetLgById(460), Screen);

        Do("call Game/chengjiuUI/list/cell8 BtnClick 0");
        Assert.True(Self.Deposit == deposit + 1000);
        Do("call Game/chengjiuUI/list/cell9 BtnClick 0");
        Assert.Contains(LgManager.GetLgById(462), Screen);
        Assert.True(Self.Deposit == deposit + 1000);
    }

    [Fact]
    public void ACodeEnteredInSettingsIsRefused()
    {
        NewGame();
        Do("call Game/funcUI SetClick", "type Game/setUI/cdkInputfield cdk123456", "call Game/setUI CDKSureClick");
        // The test expects the nine-character code to show "---" and the two-character code to
        // show "error".
        Assert.Contains("Game/setUI/cdkText: ---", Screen);
        Do("type Game/setUI/cdkInputfield 12", "call Game/setUI CDKSureClick");
        Assert.Contains("Game/setUI/cdkText: error", Screen);
    }

    [Fact]
    public void StaminaIsRefilledThroughAnAdOnceAMonth()
    {
        NewGame();
        Data.FamilyM.TiLi = 0;
        Do("call Game/funcUI GuanXiClick");
        // At zero stamina the relations screen shows the refill node. Accepting the refill sets
        // stamina between 50 and 104, counts one ad and hides the node.
        Assert.True(Game.Instance.FlyUI.transform.Find("peonode").gameObject.activeInHierarchy);
        Do("call Game/flyui AddTiliClick 0", "call Game/popBox BtnClick 0");
        Assert.InRange(Data.FamilyM.TiLi, 50, 104);
        Assert.Equal(1, Data.ChengJiuM.PlayAdsCount);
        Assert.False(Game.Instance.FlyUI.transform.Find("peonode").gameObject.activeSelf);
    }

    private void EndLife()
    {
        // Opens the settings screen, ends the life and confirms.
        Do("call Game/funcUI SetClick", "call Game/setUI EndLifeClick", "call Game/popBox BtnClick 0");
    }

    [Fact]
    public void ATenYearOldCanEndTheLifeAndReadTheObituary()
    {
        NewGame();
        // At 9 the end is refused with text 426 and the popup stays open. SetAge subtracts from
        // the birth date, so SetAge(Self, 1) adds a year and makes the player 10, and confirming
        // again then succeeds.
        SetAge(Self, 9);
        EndLife();
        Assert.False(Self.IsDead());
        Assert.Contains(LgManager.GetLgById(426), Screen);

        SetAge(Self, 1);
        Do("call Game/popBox BtnClick 0");
        Assert.Equal(Data.Day, Self.DateOfDead);
        string screen = Screen;
        Assert.Contains("Game/deathui/titleText: " + string.Format(LgManager.GetLgById(271), Self.GetName()), screen);
        // Text 4 is filled with the age "10".
        Assert.Contains(LgManager.GetKeyValue(LgManager.GetLgById(4), "10"), screen);
    }

    [Fact]
    public void TheDeadPlayerIsInheritedByALivingChild()
    {
        NewGame();
        SetAge(Self, 40);
        PeopleInfo partner = FamilyManager.GeneralLover(Self);
        // Children are born 20 and 15 years back at 360 days a year; the older one is killed, so
        // only the younger can inherit.
        FamilyManager.BirthChild(Self, partner, Data.Day - 20 * 360).SetDead(Data.Day);
        PeopleInfo heir = FamilyManager.BirthChild(Self, partner, Data.Day - 15 * 360);
        EndLife();
        PeopleInfo parent = Self;
        // The heir is expected to end with both deposits and the parent with none.
        System.Numerics.BigInteger inheritance = parent.Deposit + heir.Deposit;

        Do("call Game/funcUI RebornClick", "call Game/popBox BtnClick 1");
        // Choosing the dead child in cell0 shows text 281. The living heir in cell1 is chosen and
        // confirmed.
        Do("call Game/commonlist001/list/cell0 BtnClick 0");
        Assert.Contains(LgManager.GetLgById(281), Screen);
        Do("call Game/commonlist001/list/cell1 BtnClick 0", "call Game/popBox BtnClick 0");

        Assert.Same(heir, Self);
        Assert.True(heir.Deposit == inheritance);
        Assert.True(parent.Deposit == 0);
        Assert.Contains("Game/funcUI/nametext: 姓名：" + heir.GetName(), Screen);
        // The report list must carry text 345 with the heir's name.
        Assert.Contains(string.Format(LgManager.GetLgById(345), heir.GetName()), string.Join("\n", Data.GetReportList()));
    }

    [Fact]
    public void ADeadPlayerIsRevivedOnlyOnce()
    {
        NewGame();
        SetAge(Self, 12);
        EndLife();
        int yujidead = Self.DateOfYuJiDead;
        Do("call Game/funcUI RebornClick");
        // On the first death the rebirth popup offers a third button, index 2, which revives the
        // player.
        Assert.Contains("Game/popBox/btn2 [button]", Screen);
        Do("call Game/popBox BtnClick 2", "call Game/popBox BtnClick 0");

        Assert.False(Self.IsDead());
        Assert.Equal(1, Self.FuHuoCount);
        // The revival pushes the predicted death between 260 and 399 days later. After a second
        // death the third button is gone.
        Assert.InRange(Self.DateOfYuJiDead - yujidead, 260, 399);

        EndLife();
        Do("call Game/funcUI RebornClick");
        Assert.DoesNotContain("Game/popBox/btn2", Screen);
    }

    [Fact]
    public void ADeadPlayerStartsANewLife()
    {
        NewGame();
        SetAge(Self, 12);
        EndLife();
        PeopleInfo old = Self;

        // The first rebirth choice, confirmed, makes a new player object and opens the new life
        // screen. Beginning there starts at age 0.
        Do("call Game/funcUI RebornClick", "call Game/popBox BtnClick 0", "call Game/popBox BtnClick 0");
        Assert.NotSame(old, Self);
        Assert.True(Game.Instance.NewLifeUI.gameObject.activeSelf);
        Do("call Game/newlifeui BeginClick");
        Assert.Contains("Game/funcUI/agetext: 年龄：0", Screen);
        Assert.False(Self.IsDead());
    }
}
