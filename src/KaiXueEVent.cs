/*
 * Fires when the player has reached school age but has no school and no education level yet. It
 * shows a two-button box, and choosing the first button opens the school screen for the player.
 */
using UnityEngine;

/// <summary>
/// 开学：到了上学年龄还没上过学，问玩家要不要去看看幼儿园，去就打开上学界面
/// </summary>
public class KaiXueEVent : GameEvent
{
    public KaiXueEVent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_kaixue;
    }

    public KaiXueEVent()
    {
        EndDay = -1;
        EventType = GameEventType.event_kaixue;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        // If the player is already enrolled or educated, the event ends without a box and Update
        // returns false.
        if (self.GetSchoolInfo().SchoolType != SchoolType.School_null || self.XueLi != XueLiType.XueLi_null)
        {
            IsDone = true;
            return false;
        }
        PopBoxInfo info = new PopBoxInfo(string.Format(LgManager.GetLgById(521), self.GetName(), GlobaleData.GotoSchoolAgeLimit()));
        info.title = LgManager.GetLgById(520);
        info.btnTitle[0] = LgManager.GetLgById(522);
        info.btnTitle[1] = LgManager.GetLgById(94);
        info.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(info, 0);
        return true;
    }

    protected int BoxClick(int type)
    {
        // Any button ends the event; only type 0, the first button, opens SchoolUI.
        this.IsDone = true;
        if (type == 0)
        {
            Game.Instance.SchoolUI.Show(Game.GameDataManager.GetSelfInfo());
        }
        return 0;
    }
}
