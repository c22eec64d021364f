/*
 * Picks a random sum and moves it from the parents to the player when they can afford it. The
 * result is shown in a one-button box, and its click ends the event and refreshes the game view.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 零花钱：未成年时，父母有钱就给一笔零花钱
/// </summary>
public class LingHuaQianEvent : GameEvent
{
    public LingHuaQianEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_linghuaqian;
    }

    public LingHuaQianEvent()
    {
        EndDay = -1;
        EventType = GameEventType.event_linghuaqian;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        FamilyManager family = Game.GameDataManager.FamilyM;
        // The int Range excludes 11, so the sum is 2..10 times 50, which is 100 to 500 in steps of
        // 50.
        int money = UnityEngine.Random.Range(2, 11) * 50;
        string des = LgManager.GetLgById(525);
        // If the parents can't cover it, no money moves and the box keeps the default text.
        if (family.ParentsDespotIsEnough(money, false))
        {
            family.AddParentsMoney(-money, BillType.BillType_dailylife);
            self.AddMoney(money, BillType.BillType_othershouru);
            des = string.Format(LgManager.GetLgById(524), GlobaleData.MoneySplit(money));
        }
        PopBoxInfo info = new PopBoxInfo(des);
        info.title = LgManager.GetLgById(523);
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
