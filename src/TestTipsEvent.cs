/*
 * Popup event that shows the month and day of its begin day in a fixed, non-localized format and
 * finishes on any click.
 */
using UnityEngine;

public class TestTipsEvent : GameEvent
{
    public TestTipsEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;   // 一直激活状态
        EventType = GameEventType.event_tips;
    }
    public TestTipsEvent()
    {
        EndDay = -1;   // 一直激活状态
        EventType = GameEventType.event_tips;
    }
    public override bool Update(int day)
    {
        TimeInfo timeinfo = GlobaleData.GetTimeInfo(BeginDay);
        base.Update(day);

        int tmepday = GetDuration();		// 持续时间
        int whattime = GetWhatDay(day);		// 什么时间点触发
        PopBoxInfo info = new PopBoxInfo( string.Empty);
        info.btnTitle[0] = LgManager.GetLgById(10);
        info.title = string.Empty;
        // A literal format string, unlike the other events, which take their text from LgManager.
        info.des = string.Format("tips month = {0} day = {1}",timeinfo.month,timeinfo.day);
        info.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(info, 0);
        return true;
    }
    protected  int BoxClick(int type)
    {
        this.IsDone = true;
        return 0;
	}		
}
