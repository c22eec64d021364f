/*
 * Models a one-off check in which the player's spouse finds one of the lovers listed by
 * GetLoverList. GameEventManager queues one of these each quarter once the player is past the
 * adult age. When it fires, Update ends the event quietly unless there is a usable spouse, at
 * least one lover, and a 9-in-100 roll succeeds. If all of these hold, it picks a lover, shows a
 * popup and lowers an attribute. One time in five, the popup leads on to FamilyManager.LiHun.
 * IsDone is set only in the popup callbacks, so the event stays alive until the player clicks.
 */
using System.Collections.Generic;
using UnityEngine;

public class FaXianDiXiaQingEvent : GameEvent
{
    // 发现地下情， Spouse
    PeopleInfo lovertarget = null;
    bool islihun = false;
    /// <summary>
    /// Collects the attribute changes chosen in Update, so a single pass both describes them in the
    /// popup text and applies them to the player.
    /// </summary>
    List<PeoAttrInfo> list = new List<PeoAttrInfo>();

    public FaXianDiXiaQingEvent(int beginTime) : base(beginTime)
    {
        // Both constructors set EndDay to -1, which makes GetDuration negative for this event.
        // Only BeginDay and StepDay decide when it fires.
        EndDay = -1;
        EventType = GameEventType.event_faxiandixiaqing;
    }

    public FaXianDiXiaQingEvent() : base()
    {
        EndDay = -1;
        EventType = GameEventType.event_faxiandixiaqing;
    }

    public override bool Update(int day)
    {
        TimeInfo timeinfo = GlobaleData.GetTimeInfo(BeginDay);

        PeopleInfo selfinfo = Game.GameDataManager.GetSelfInfo();
        PeopleInfo spouse = selfinfo.Spouse();
        // With no usable spouse, the event ends without a popup. Setting IsDone and returning
        // false lets the manager's loop go on to the next event on the same day.
        if (!PeopleInfo.IsCanUse(spouse))
        {
            // 不存在 或者未婚
            IsDone = true;
            return false;
        }

        List<PeopleInfo> loverlist = new List<PeopleInfo>();
        selfinfo.GetLoverList(ref loverlist);
        int size = loverlist.Count;
        if (size == 0)
        {
            IsDone = true; // 没有地下情人
            return false;
        }

        // Range(0, 100) yields 0 to 99, so play continues only for rolls 0 to 8, a 9-in-100
        // chance.
        if (8 < UnityEngine.Random.Range(0, 100))
        {
            IsDone = true;
            return false;
        }
     
        string spousechenghu = PeopleInfoEnum.GetSpouseChengHuStr(selfinfo.Sex);
        string spousestr = string.Format("{0} {1}", spousechenghu, spouse.GetName());
        // The integer Range excludes its upper bound, so every index from 0 to size - 1 can be
        // picked.
        lovertarget = loverlist[Random.Range(0, size)];
        string disdixiaqing = string.Format("{0} {1}", PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_dixiaqingren), lovertarget.GetName());

        base.Update(day);

        PopBoxInfo infoq = new PopBoxInfo(string.Empty);
        infoq.btnTitle[0] = LgManager.GetLgById(10);
        infoq.title = string.Empty;

        string disstr = string.Empty;

        // Rolls 0 to 19, one in five, take the LiHun branch. All other rolls lower the spouse's
        // regard instead.
        if (Random.Range(0, 100) < 20)
        {
            // 离婚
            islihun = true;
            infoq.des = string.Format(LgManager.GetLgById(437), spousestr, disdixiaqing);
            infoq.isReport = true;

            // This branch lowers PeoAttr_xq by 8 to 15. The other branch lowers it by 4 to 7.
            PeoAttrInfo attr1 = new PeoAttrInfo(PeoAttr.PeoAttr_xq, - UnityEngine.Random.Range(8, 16));
            list.Add(attr1);

            infoq.onClickEvent = LiHunBoxClick;
        }
        else
        {
            PeoAttrInfo attr1 = new PeoAttrInfo(PeoAttr.PeoAttr_xq, -UnityEngine.Random.Range(4, 8));
            list.Add(attr1);
            // delasval lies between -19 and -10. It is passed to AddCof on the spouse with the
            // player as target, and AddHaoGanduStr turns it into the text appended last.
            int delasval = -Random.Range(10, 20);
            disstr = LgManager.AddHaoGanduStr(delasval);
            spouse.AddCof(selfinfo, delasval);

            infoq.des = string.Format(LgManager.GetLgById(436), spousestr, disdixiaqing);
            infoq.isReport = false;
            infoq.onClickEvent = BoxClick;
        }
        // Both branches add one entry, so this block always runs. The attribute text goes before
        // the regard text.
        if (0 < list.Count)
        {
            string attrdiffstr = PeopleInfoEnum.PeoAttrChange(list, 0);
            infoq.des += attrdiffstr;
            selfinfo.AddPeoAttr(list);
        }
        infoq.des += disstr;
        Game.Instance.PopBox.Show(infoq, 0);
        // IsDone is still false here; BoxClick or LihunCallback ends the event once the player
        // answers the popup.
        return true;
    }

    protected int BoxClick(int type)
    {
        IsDone = true;
        Game.Instance.UpdateInfo();
        return 0;
    }

    // 离婚
    protected int LiHunBoxClick(int type)
    {
        // Self and spouse are looked up again at click time. The report string is built from the
        // spouse's name before FamilyManager.LiHun runs.
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        PeopleInfo spouse = self.Spouse();

        string reportstr = string.Format(LgManager.GetLgById(174), LgManager.GetSpouseChengHu2(self.Sex), spouse.GetName());
        // 离婚
        Game.GameDataManager.AddReport(reportstr);

        // 离婚
        string reason = string.Empty;
        // LiHun fills reason, which becomes the body of the follow-up popup. LiHunCount in the
        // achievements data then goes up by one.
        FamilyManager.LiHun(self, spouse, ref reason);
        Game.GameDataManager.ChengJiuM.LiHunCount++;
        // popbox

        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.title = LgManager.GetLgById(173);
        info.des = reason;
        info.btnTitle[0] = LgManager.GetLgById(187);
        info.isReport = true;
        // With the close button off, the follow-up popup's button, wired to LihunCallback, is what
        // ends the event and refreshes the UI.
        info.isShowClose = false;
        info.onClickEvent = LihunCallback;
        Game.Instance.PopBox.Show(info, 0);
        return 1;
    }
    private int LihunCallback(int type)
    {
        // update panel info
        IsDone = true;
        Game.Instance.UpdateInfo();
        return 0;
    }
}
