/*
 * Gives the player a random cash gift, booked as other income, and shows it in a one-button box.
 * The box's click ends the event and refreshes the game view.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 满月酒：出生30天，家里摆满月酒，孩子收到红包
/// </summary>
public class ManYueJiuEvent : GameEvent
{
    public ManYueJiuEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_manyuejiu;
    }

    public ManYueJiuEvent()
    {
        EndDay = -1;
        EventType = GameEventType.event_manyuejiu;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        // The int Range excludes 61, so the gift is 20..60 times 100, which is 2000 to 6000 in
        // steps of 100. Unlike the pocket money event, it is not taken from anyone.
        int money = UnityEngine.Random.Range(20, 61) * 100;
        self.AddMoney(money, BillType.BillType_othershouru);
        string des = string.Format(LgManager.GetLgById(513), self.GetName(), GlobaleData.MoneySplit(money));
        PopBoxInfo info = new PopBoxInfo(des);
        info.title = LgManager.GetLgById(512);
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
