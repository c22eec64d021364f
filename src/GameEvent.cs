/*
 * Base class for scheduled events that GameEventManager.UpdateEvent drives one day at a time
 * through Step. Step calls Update once the day reaches BeginDay + StepDay. Subclasses override
 * Update to do their work and set IsDone when they are finished. Save and Open round-trip the four
 * timing fields as attributes of a single XML element, with SaveOther and OpenOther as hooks for
 * extra attributes.
 */
using System.Xml;
using UnityEngine;

/// <summary>
/// 游戏事件基类， dushu， equip ..
/// </summary>
public class GameEvent
{
    // 模拟开始时间
    public GameEvent(int beginDay)
    {
        BeginDay = beginDay;
        // EndDay starts equal to BeginDay, so the duration is zero unless a subclass changes it.
        EndDay = beginDay;
        StepDay = 0;
        IsDone = false;
        Priority = EventPriority.low; // 数值越大优先级越高
    }

    public GameEvent()
    {
        BeginDay = 0;
        EndDay = 0;
        StepDay = 0;
        IsDone = false;
        Priority = EventPriority.low;
    }

    /// <summary>
    /// the event check priority
    /// </summary>
    public EventPriority Priority { get; set; }
    
    /// <summary>
    /// 事件类型
    /// </summary>
    public GameEventType EventType
    {
        get;
        set;
    }

    /// <summary>
    /// 事件开始时间点
    /// </summary>
    public int BeginDay
    {
        get;
        protected set;
    }

    /// <summary>
    /// 事件结束时间点
    /// </summary>
    public int EndDay
    {
        get;
        protected set;
    }

    public int StepDay
    {
        get;
        protected set;
    }

    public virtual bool IsCanBegin(int day)
    {
        // Each firing raises StepDay and pushes the next eligible day forward. With BeginDay 100,
        // the event can fire on day 100, then not before day 101, then not before day 102.
        int whatday = BeginDay + StepDay;
        if (whatday <= day)
        {
            return true;
        }
        return false;
    }

    public virtual void Stop()
    {
        IsDone = true;
    }

    protected int GetDuration()
    {
        return EndDay - BeginDay;
    }

    protected int GetWhatDay(int day)
    {
        return day - BeginDay;
    }

    /// <summary>
    /// 事件是否已经结束
    /// </summary>
    public bool IsDone
    {
        get;
        protected set;
    }

    public virtual bool Step(int day)
    {
        if (IsCanBegin(day))
        {
            // StepDay is raised before Update runs, so it counts every firing, even those where
            // Update returns false.
            StepDay++;
            /// 发生事件时候更新
            return Update(day);
        }
        return false;
    }

    public virtual bool Update(int day)
    {
        // The base does nothing and returns false, which the manager reads as nothing having been
        // shown.
        return false;
    }

    public virtual string Save()
    {
        string info = SaveOther();

        // SaveOther's text is inserted as-is after the fixed attributes, so it must be valid
        // attribute markup.
        return string.Format(
            "<event type=\"{0}\" beginday=\"{1}\" endday=\"{2}\" stepday=\"{3}\" {4} /> ",
            (int)EventType, BeginDay, EndDay, StepDay, info);
    }

    public virtual void Open(XmlElement elm)
    {
        // GetAttribute returns an empty string for a missing attribute, and int.Parse throws on
        // that, so all four attributes must be present.
        EventType = (GameEventType)int.Parse(elm.GetAttribute("type"));
        BeginDay = int.Parse(elm.GetAttribute("beginday"));
        EndDay = int.Parse(elm.GetAttribute("endday"));
        StepDay = int.Parse(elm.GetAttribute("stepday"));

        OpenOther(elm);
    }

    /// 保持其他类型的信息
    public virtual string SaveOther()
    {
        return string.Empty;
    }

    public virtual void OpenOther(XmlElement elm)
    {
    }
}
