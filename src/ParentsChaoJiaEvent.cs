/*
 * Runs when both parents are alive and the father's spouse is the mother. Each parent loses 5
 * affection toward the other, the player gets a random change to the mood attribute (PeoAttr_xq),
 * and a one-button box shows the text. The box's click ends the event and refreshes the game view.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 父母吵架：父母都在世而且是夫妻时，孩子心情变差，父母互相的好感度下降
/// </summary>
public class ParentsChaoJiaEvent : GameEvent
{
    public ParentsChaoJiaEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_parentschaojia;
    }

    public ParentsChaoJiaEvent()
    {
        EndDay = -1;
        EventType = GameEventType.event_parentschaojia;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        PeopleInfo father = self.Father();
        PeopleInfo mother = self.Mother();
        // Only the father's SpouseID is compared; any failed check ends the event without a box.
        if (!PeopleInfo.IsCanUse(father) || !PeopleInfo.IsCanUse(mother) || father.SpouseID != mother.PeoPleID)
        {
            IsDone = true;
            return false;
        }
        // AddCof clamps at 0, so an affection of 3 drops to 0, not -2.
        father.AddCof(mother, -5);
        mother.AddCof(father, -5);
        string des = LgManager.GetLgById(530);
        des += FamilyManager.RandomPeoAttr(self, -1, 100, new List<PeoAttr> { PeoAttr.PeoAttr_xq });
        PopBoxInfo info = new PopBoxInfo(des);
        info.title = LgManager.GetLgById(529);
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
