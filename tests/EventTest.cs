using System.Collections.Generic;
using Xunit;

/// <summary>The life events: each shows its popup and takes its effect.</summary>
public class EventTest : SceneTest
{
    [Fact]
    public void EachLifeEventShowsItsPopup()
    {
        NewGame();
        FamilyManager.BirthChild(Self.Mother(), Self.Father(), Data.Day - 2000);
        int day = Data.Day + 1;
        GameEvent[] events =
        {
            new YuYueRewardEvent(day), new ManYueJiuEvent(day), new SelfAdultEvent(day), new GuangJieEvent(day),
            new LingHuaQianEvent(day), new ZhengchongEvent(day), new ParentsChaoJiaEvent(day), new DaJiaEvent(day), new KaiXueEVent(day),
        };
        int[] titles = { 510, 512, 514, 518, 523, 526, 529, 531, 520 };
        foreach (GameEvent e in events)
        {
            Data.GameEventM.AddGameEvent(e);
        }
        BigInteger2.BigInteger deposit = Self.Deposit;

        HashSet<string> shown = new HashSet<string>();
        Do("call Game/funcUI NextClick");
        for (int i = 0; i < 1000 && Game.TurnBased.IsBegin; i++)
        {
            if (IsPopBoxShow)
            {
                shown.Add(ScenePlayer.Find("Game/popBox/titleText").GetComponent<UnityEngine.UI.Text>().text);
            }
            Do(IsPopBoxShow ? "call Game/popBox BtnClick 0" : "run");
        }

        foreach (int title in titles)
        {
            Assert.Contains(LgManager.GetLgById(title), shown);
        }
        Assert.True(Self.Deposit > deposit);
        Assert.True(Game.Instance.SchoolUI.gameObject.activeSelf);
    }

    [Fact]
    public void TheSpousesAffairEndsInDivorceOrForgiveness()
    {
        NewGame();
        SetAge(Self, 30);
        PeopleInfo spouse = FamilyManager.GeneralLover(Self);
        FamilyManager.JieHun(Self, spouse, 0);
        WaiYuEvent affair = new WaiYuEvent(Data.Day);
        for (int i = 0; i < 200 && !affair.Update(Data.Day); i++)
        {
        }
        Assert.Contains(spouse.GetName(), Game.Instance.PopBox.GetCurDes());

        Do("call Game/popBox BtnClick 1");
        Assert.Equal(spouse.PeoPleID, Self.SpouseID);
        Assert.True(affair.IsDone);

        affair = new WaiYuEvent(Data.Day);
        for (int i = 0; i < 200 && !affair.Update(Data.Day); i++)
        {
        }
        Do("call Game/popBox BtnClick 0", "call Game/popBox BtnClick 0");
        Assert.Equal(0, Self.SpouseID);
        Assert.Equal(1, Data.ChengJiuM.LiHunCount);
        Assert.Contains(LgManager.GetLgById(173), Screen);
    }
}
