/*
 * Checks that saving and continuing restore the game: after quitting and restarting the player,
 * after going back to the menu, and on a quarter's first day. Describe joins the checked values
 * with "|", so a single string comparison covers the day, the family, the money, the job and
 * school, the top event, the ad count and the report count.
 */
using Xunit;

/// <summary>Save on the way back to the menu, continue, and continue after a restart.</summary>
public class SaveTest : SceneTest
{
    private string Describe()
    {
        PeopleInfo self = Self;
        GameEvent top = Data.GameEventM.TopGameEvent();
        return string.Join("|", Data.Day, self.GetName(), self.Deposit, self.Father().GetName(), self.Mother().Deposit,
            self.Father().GetWorkInfo().GetName(), self.GetSchoolInfo().GetName(), top.EventType, top.BeginDay, top.EndDay,
            Data.ChengJiuM.PlayAdsCount, Data.GetReportList().Count);
    }

    [Fact]
    public void ContinueBringsBackThePlayerFamilyDayAndSchoolAfterQuittingOrGoingBackToTheMenu()
    {
        NewGame();
        SetAge(Self, 3);
        Do("call Game/funcUI SchoolClick", "call Game/schoolui/list/cell2 BtnClick 0");
        PlayQuarter();
        string before = Describe();
        Do("call Game/funcUI SetClick", "call Game/setUI EndGameClick", "call Game/popBox BtnClick 0");
        // Ending the game quits the player, and Start boots it again from the same data folder.
        Assert.True(player.IsQuit);

        player.Start();
        Do("call Game/mainUI ContinueClick");
        Assert.Equal(before, Describe());

        PlayQuarter();
        before = Describe();
        Do("call Game/funcUI SetClick", "call Game/setUI BackMainClick", "call Game/popBox BtnClick 0");
        // Going back to the menu clears the current player until Continue loads the save.
        Assert.Null(Self);

        Do("call Game/mainUI ContinueClick");

        Assert.Equal(before, Describe());
        Assert.Equal(GameEventType.event_dushu, Data.GameEventM.TopGameEvent().EventType);
        Assert.Contains("Game/funcUI/nametext: 姓名：" + Self.GetName(), Screen);
    }

    [Fact]
    public void ContinueIsOfferedOnlyWhenASaveExists()
    {
        // Each test has a fresh data folder, so at first no continue button shows and
        // ContinueClick loads no player.
        Assert.DoesNotContain("continueBtn", Screen);
        Do("call Game/mainUI ContinueClick");
        Assert.Null(Self);

        NewGame();
        Do("call Game/funcUI SetClick", "call Game/setUI BackMainClick", "call Game/popBox BtnClick 0");
        Assert.Contains("Game/mainUI/continueBtn [button]", Screen);
    }

    [Fact]
    public void AQuarterIsSavedOnItsFirstDay()
    {
        NewGame();
        int day = Data.Day;
        // A new game alone is not saved; pressing Next saves on the quarter's first day, which
        // Continue then restores.
        Assert.False(Data.IsHaveSave());

        Do("call Game/funcUI NextClick");

        Assert.True(Data.IsHaveSave());
        player.Start();
        Do("call Game/mainUI ContinueClick");
        Assert.Equal(day, Data.Day);
    }
}
