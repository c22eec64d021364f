/*
 * Fight event. Update picks a win or a loss with equal odds. A win adds a random change through
 * RandomPeoAttr with 1 on the player's xq attribute; a loss charges the parents as daily-life
 * spending and applies RandomPeoAttr with -1 on jk. Either way it shows a one-button popup whose
 * click marks the event done and refreshes the game.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 打架：和同学打架，打赢了心情变好，打输了伤了健康，父母出医药费
/// </summary>
public class DaJiaEvent : GameEvent
{
    public DaJiaEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_dajia;
    }

    public DaJiaEvent()
    {
        EndDay = -1;
        EventType = GameEventType.event_dajia;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        string des;
        // Range(0, 2) with ints returns 0 or 1, giving even odds.
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            des = LgManager.GetLgById(532);
            des += FamilyManager.RandomPeoAttr(self, 1, 100, new List<PeoAttr> { PeoAttr.PeoAttr_xq });
        }
        else
        {
            // Range(3, 11) returns 3 to 10, so the cost is 300 to 1000 in steps of 100.
            int money = UnityEngine.Random.Range(3, 11) * 100;
            Game.GameDataManager.FamilyM.AddParentsMoney(-money, BillType.BillType_dailylife);
            des = string.Format(LgManager.GetLgById(533), GlobaleData.MoneySplit(money));
            des += FamilyManager.RandomPeoAttr(self, -1, 100, new List<PeoAttr> { PeoAttr.PeoAttr_jk });
        }
        PopBoxInfo info = new PopBoxInfo(des);
        info.title = LgManager.GetLgById(531);
        info.btnTitle[0] = LgManager.GetLgById(10);
        info.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(info, 0);
        return true;
    }

    protected int BoxClick(int type)
    {
        this.IsDone = true;
        Game.Instance.UpdateInfo();
        return 0;
    }
}
