/*
 * Pays the player a random cash gift as other income as soon as Update runs, and shows a box. The
 * box's click handler marks the event done and refreshes the main view. Update always returns
 * true.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 压岁钱：出生的那个季度，亲戚们给孩子包压岁钱
/// </summary>
public class YuYueRewardEvent : GameEvent
{
    public YuYueRewardEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_yuyuereward;
    }

    public YuYueRewardEvent()
    {
        EndDay = -1;
        EventType = GameEventType.event_yuyuereward;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        // Range(10, 31) with ints returns 10..30, so the gift is 1,000..3,000 in steps of 100.
        int money = UnityEngine.Random.Range(10, 31) * 100;
        self.AddMoney(money, BillType.BillType_othershouru);
        string des = string.Format(LgManager.GetLgById(511), self.GetName(), GlobaleData.MoneySplit(money));
        PopBoxInfo info = new PopBoxInfo(des);
        info.title = LgManager.GetLgById(510);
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
