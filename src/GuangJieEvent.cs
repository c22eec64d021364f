/*
 * Shopping outing. Update picks the mother when she is usable, otherwise the father, and ends with
 * no popup when neither is usable. Otherwise it charges the parents as daily-life spending, names
 * that parent by how the player addresses them, adds a positive random change to the player's xq
 * and shows a one-button popup. The popup's click marks the event done and refreshes the game, so
 * the event stays open until the player answers.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 逛街：第二年第四季度，父母带孩子去逛街，花父母的钱，孩子心情变好
/// </summary>
public class GuangJieEvent : GameEvent
{
    public GuangJieEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_guangjie;
    }

    public GuangJieEvent()
    {
        EndDay = -1;
        EventType = GameEventType.event_guangjie;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        PeopleInfo parent = PeopleInfo.IsCanUse(self.Mother()) ? self.Mother() : self.Father();
        if (!PeopleInfo.IsCanUse(parent))
        {
            IsDone = true;
            return false;
        }
        // Range(5, 21) returns 5 to 20, so the cost is 500 to 2000 in steps of 100.
        int money = UnityEngine.Random.Range(5, 21) * 100;
        Game.GameDataManager.FamilyM.AddParentsMoney(-money, BillType.BillType_dailylife);
        // The form of address depends on which parent was picked, so the text names whoever paid.
        ChengHuType chengHu = PeopleInfoEnum.GetParentsChengHu(self, parent);
        string des = string.Format(LgManager.GetLgById(519), PeopleInfoEnum.GetChengHu(chengHu), GlobaleData.MoneySplit(money));
        des += FamilyManager.RandomPeoAttr(self, 1, 100, new List<PeoAttr> { PeoAttr.PeoAttr_xq });
        PopBoxInfo info = new PopBoxInfo(des);
        info.title = LgManager.GetLgById(518);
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
