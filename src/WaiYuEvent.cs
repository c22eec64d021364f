/*
 * Runs a spouse-affair event through a chain of pop-up boxes. Update either marks the event done
 * at once or opens the first box, which is handled by BoxClick. Forgiving marks the event done
 * straight away. Choosing divorce opens a second box, and its LiHunBoxClick marks the event done,
 * so IsDone stays false while either box is open.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 外遇：结婚后偶尔发现配偶有了外遇，可以离婚，也可以原谅
/// </summary>
public class WaiYuEvent : GameEvent
{
    public WaiYuEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_waiyu;
    }

    public WaiYuEvent()
    {
        EndDay = -1;
        EventType = GameEventType.event_waiyu;
    }

    /// <summary>
    /// 没有在世的配偶，或者 90% 的情况下什么都不发生
    /// </summary>
    public override bool Update(int day)
    {
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        PeopleInfo spouse = self.Spouse();
        // Random.Range(0, 100) returns 0..99, so the values 10..99 (90 of every 100) skip the
        // event; on this path it is marked done without showing anything.
        if (!PeopleInfo.IsCanUse(spouse) || 10 <= UnityEngine.Random.Range(0, 100))
        {
            IsDone = true;
            return false;
        }
        base.Update(day);
        string des = string.Format(LgManager.GetLgById(535), PeopleInfoEnum.GetSpouseChengHuStr(self.Sex), spouse.GetName());
        des += FamilyManager.RandomPeoAttr(self, -1, 100, new List<PeoAttr> { PeoAttr.PeoAttr_xq });
        PopBoxInfo info = new PopBoxInfo(des);
        info.title = LgManager.GetLgById(534);
        info.btnTitle[0] = LgManager.GetLgById(536);
        info.btnTitle[1] = LgManager.GetLgById(537);
        info.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(info, 0);
        return true;
    }

    /// <summary>
    /// 0 离婚，其他是原谅：配偶的好感度上升
    /// </summary>
    protected int BoxClick(int type)
    {
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        PeopleInfo spouse = self.Spouse();
        if (type != 0)
        {
            this.IsDone = true;
            // Forgiving raises the spouse's favour toward the player by 10.
            spouse.AddCof(self, 10);
            Game.GameDataManager.AddReport(string.Format(LgManager.GetLgById(538), spouse.GetName()), 0);
            return 0;
        }
        Game.GameDataManager.AddReport(string.Format(LgManager.GetLgById(174), LgManager.GetSpouseChengHu2(self.Sex), spouse.GetName()), 0);
        string reason = string.Empty;
        // reason is passed by ref, and the text LiHun leaves in it becomes the body of the
        // follow-up box.
        FamilyManager.LiHun(self, spouse, ref reason);
        Game.GameDataManager.ChengJiuM.LiHunCount++;

        PopBoxInfo info = new PopBoxInfo(reason);
        info.title = LgManager.GetLgById(173);
        info.btnTitle[0] = LgManager.GetLgById(187);
        info.onClickEvent = LiHunBoxClick;
        Game.Instance.PopBox.Show(info, 0);
        return 1;
    }

    private int LiHunBoxClick(int type)
    {
        this.IsDone = true;
        Game.Instance.UpdateInfo();
        return 0;
    }
}
