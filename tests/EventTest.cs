/*
 * Drives the game with scene command strings ("call" a method on a path, "run" a frame). It checks
 * each life event's result by diffing a numeric snapshot of the player and parents taken just
 * before the step that showed the event's popup. The first test queues eight events for the next
 * day, starts the turn and steps up to 1000 times. It closes each popup with button 0 and crosses
 * off that popup's title id until all eight are seen. The second test forces an affair popup
 * twice: button 1 keeps the spouse, and button 0 twice leads to divorce.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>The life events: each shows its popup and takes its effect.</summary>
public class EventTest : SceneTest
{
    /// <summary>My deposit, my parents' deposits, father→mother, mother→father, parents→me, my 7 attributes.</summary>
    private static double[] State()
    {
        PeopleInfo f = Self.Father(), m = Self.Mother();
        // Slots 5 to 11 hold PeoAttr 0 to 6, so attribute k sits at 5 + k, as jk and xq use below.
        double[] s = { (long)Self.Deposit, (long)(f.Deposit + m.Deposit), f.GetCof(m), m.GetCof(f), f.GetCof(Self) + m.GetCof(Self), 0, 0, 0, 0, 0, 0, 0 };
        for (int i = 0; i < 7; i++)
        {
            s[5 + i] = Self.GetPeoAttr((PeoAttr)i);
        }
        return s;
    }

    /// <summary>Checks what the shown event changed since the state before the frame that showed it.</summary>
    private static void CheckEffect(List<int> titles, double[] before)
    {
        // If no remaining id matches the popup title, Find gives 0, no case runs and Remove(0)
        // changes nothing, so a repeated or unknown popup is skipped.
        int title = titles.Find(t => LgManager.GetLgById(t) == ScenePlayer.Find("Game/popBox/titleText").GetComponent<UnityEngine.UI.Text>().text);
        string des = Game.Instance.PopBox.GetCurDes();
        double[] d = State();
        for (int k = 0; k < d.Length; k++)
        {
            d[k] -= before[k];
        }
        const int jk = 5 + (int)PeoAttr.PeoAttr_jk, xq = 5 + (int)PeoAttr.PeoAttr_xq;
        switch (title)
        {
            case 510: case 512:
                Assert.True(d[0] > 0 && des.Contains(GlobaleData.MoneySplit((long)d[0])), des);
                break;
            case 514:
                Assert.InRange(d[5] + d[6] + d[7] + d[8] + d[9] + d[10] + d[11], 2, 4);
                break;
            case 518:
                Assert.True(d[1] < 0 && des.Contains(GlobaleData.MoneySplit(-(long)d[1])), des);
                Assert.InRange(d[xq], 2, 4);
                break;
            case 523:
                Assert.True(d[0] > 0 && d[0] == -d[1] && des.Contains(GlobaleData.MoneySplit((long)d[0])), des);
                break;
            case 526:
                // For 526, the parents' favour toward the player and the player's PeoAttr_xq must
                // move the same way, both up or both down; a zero in either fails.
                Assert.True(d[4] * d[xq] > 0, des);
                break;
            case 529:
                Assert.Equal(new[] { -5.0, -5.0 }, new[] { d[2], d[3] });
                Assert.InRange(d[xq], -4, -2);
                break;
            case 531:
                bool won = des.StartsWith(LgManager.GetLgById(532));
                // For 531, a text starting with text 532 means PeoAttr_xq rose by 2 to 4;
                // otherwise PeoAttr_jk fell by 2 to 4 and the parents' money loss appears in the
                // text.
                Assert.InRange(won ? d[xq] : d[jk], won ? 2 : -4, won ? 4 : -2);
                Assert.True(won || des.Contains(GlobaleData.MoneySplit(-(long)d[1])), des);
                break;
        }
        titles.Remove(title);
    }

    [Fact]
    public void EachLifeEventShowsItsPopupAndTakesItsEffect()
    {
        NewGame();
        FamilyManager.BirthChild(Self.Mother(), Self.Father(), Data.Day - 2000);
        Self.Father().AddCof(Self.Mother(), 50);
        Self.Mother().AddCof(Self.Father(), 50);
        for (int i = 0; i < 7; i++)
        {
            Self.SetPeoAttr((PeoAttr)i, 50);
        }
        int day = Data.Day + 1;
        foreach (GameEvent e in new GameEvent[] { new YuYueRewardEvent(day), new ManYueJiuEvent(day), new SelfAdultEvent(day), new GuangJieEvent(day),
            new LingHuaQianEvent(day), new ZhengchongEvent(day), new ParentsChaoJiaEvent(day), new DaJiaEvent(day) })
        {
            Data.GameEventM.AddGameEvent(e);
        }
        List<int> titles = new List<int> { 510, 512, 514, 518, 523, 526, 529, 531 };
        double[] before = State();
        Do("call Game/funcUI NextClick");
        for (int i = 0; i < 1000 && Game.TurnBased.IsBegin; i++)
        {
            if (IsPopBoxShow)
            {
                CheckEffect(titles, before);
            }
            // The snapshot is retaken after every step, so each check sees only the change made by
            // the step that opened the popup.
            before = State();
            Do(IsPopBoxShow ? "call Game/popBox BtnClick 0" : "run");
        }
        Assert.Empty(titles);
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
