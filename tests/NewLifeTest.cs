/*
 * Plays the start of a new life: after Begin the main screen shows the rolled player at age 0 with
 * two married parents who earn, save and list the player as a child. A reroll replaces the player
 * and the person stored under the old ID.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>New life: the rolled family and the main screen.</summary>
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

        PeopleInfo father = Self.Father();
        PeopleInfo mother = Self.Mother();
        Assert.Equal(Data.Day, Self.DateOfBirth);
        // The birth day is the first day of its quarter.
        Assert.Equal(1, Data.GetTimeInfo().jiduday);
        Assert.Equal(mother.PeoPleID, father.SpouseID);
        Assert.Equal(father.PeoPleID, mother.SpouseID);
        // Sex is false for the father and true for the mother.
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
        // The old player's ID must no longer look up the old object.
        Assert.NotSame(oldSelf, Data.PeopleM.GetPeopleInfo(oldSelf.PeoPleID));
        Assert.Contains("姓名：" + Self.GetName(), Screen);
    }

    /// <summary>
    /// Collects the IDs from GetChildrenList called with false, casting every entry to PeopleInfo.
    /// </summary>
    private static List<int> ChildIds(PeopleInfo parent)
    {
        List<CellDataInfo> children = new List<CellDataInfo>();
        parent.GetChildrenList(ref children, false);
        return children.ConvertAll(c => ((PeopleInfo)c).PeoPleID);
    }
}
