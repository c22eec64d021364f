/*
 * Adult birthday event for the player's own person. Update builds the text from the name and the
 * adult age, appends the text returned by a random attribute raise, and shows a box with one
 * button. The event is marked done only in BoxClick, once the player presses that button.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 成年礼：满成年年龄的生日，随机一项属性提升
/// </summary>
public class SelfAdultEvent : GameEvent
{
    public SelfAdultEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_selfadult;
    }

    public SelfAdultEvent()
    {
        EndDay = -1;
        EventType = GameEventType.event_selfadult;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        string des = string.Format(LgManager.GetLgById(515), self.GetName(), GlobaleData.GetAdultAge());
        // RandomPeoAttr is applied to the person, and the text it returns is appended to the
        // description.
        des += FamilyManager.RandomPeoAttr(self, 1, 100);
        PopBoxInfo info = new PopBoxInfo(des);
        info.title = LgManager.GetLgById(514);
        info.btnTitle[0] = LgManager.GetLgById(10);
        info.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(info, 0);
        return true;
    }

    protected int BoxClick(int type)
    {
        // The box has no close button, so this runs only from its single button.
        this.IsDone = true;
        Game.Instance.UpdateInfo();
        return 0;
    }
}
