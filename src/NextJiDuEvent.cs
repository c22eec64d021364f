/*
 * Very-low-priority event that resets month info, appends the next month's report and finishes
 * within the same Update, without any popup.
 */
using UnityEngine;

public class NextJiDuEvent : GameEvent
{
    public NextJiDuEvent(int beginTime)
        : base(beginTime)
    {
        EventType = GameEventType.event_nextjidu;
        Priority=EventPriority.very_low;
    }
    public NextJiDuEvent()
    {
        EventType = GameEventType.event_nextjidu;
        Priority = EventPriority.very_low;
    }
    public override bool Update(int day)
    {
        base.Update(day);
        // Month info is reset before the new month's report is added.
        Game.GameDataManager.ResetMonthInfo();
        Game.GameDataManager.AddNextMonthReport();
        this.IsDone = true;
        return true;
    }
}
