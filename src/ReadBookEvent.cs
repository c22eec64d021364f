/*
 * Runs a person's schooling as a game event. The constructor sets EndDay from the school type's
 * length. Each Update works out the knowledge the days so far are worth and adds only the gain
 * since the last update, so several updates add up to the same total as one. When the day reaches
 * EndDay, the event ends the school, raises XueLi, adds a school record and, for the player's
 * family, shows a box. OpenOther restores progress and restarts the person's SchoolInfo, so people
 * must already be loaded.
 */
using UnityEngine;
using System.Xml;

/// <summary>
/// 读书：一个人在一所学校的日子。每天学到一部分知识，读满学校的年数就毕业，
/// 学历升一级并记下上学的记录。唯一会存档的事件。
/// </summary>
public class ReadBookEvent : GameEvent
{
    public int targetId;
    private SchoolType schoolType;
    private int schoolLvl;
    // 已经加上的知识水平
    private int learnLevel;

    public ReadBookEvent()
    {
        EventType = GameEventType.event_dushu;
    }

    public ReadBookEvent(int beginTime, PeopleInfo info, SchoolType type, int lvl)
        : base(beginTime)
    {
        EventType = GameEventType.event_dushu;
        // Only the id is kept. The person is looked up on each update, so a person who is removed
        // or unusable ends the event.
        targetId = info.PeoPleID;
        schoolType = type;
        schoolLvl = lvl;
        EndDay = beginTime + PeopleInfoEnum.GetSchoolDay(type);
    }

    public override bool Update(int day)
    {
        base.Update(day);
        PeopleInfo info = Game.GameDataManager.PeopleM.GetPeopleInfo(targetId);
        // The school is cleared when the person still exists, so they can enroll again later.
        if (!PeopleInfo.IsCanUse(info))
        {
            IsDone = true;
            if (info != null)
            {
                info.GetSchoolInfo().EndSchool();
            }
            return false;
        }

        // 按读过的天数把学校能教的知识加上去
        float learnrate = 0f;
        float kewailevel = 0.5f;
        SchoolInfo.GetSchoolLearnRate(schoolType, schoolLvl, ref learnrate, ref kewailevel);
        // For example, a maximum of 1000 at level 2 gives learnrate 0.6 and kewailevel 1, so total
        // is 600.
        int total = (int)(PeopleInfoEnum.GetSchoolLearnLvlMax(schoolType) * learnrate * kewailevel);
        // Clamped to EndDay, so updates after the end never count more days than the school lasts.
        int passday = Mathf.Min(day, EndDay) - BeginDay;
        // The long product avoids int overflow. For example, a total of 600 with 150 of 300 days
        // passed gives 300.
        int learned = (int)((long)total * passday / GetDuration());
        // Only the gain since the last update is added. learnLevel is saved, so a reloaded event
        // continues without counting the same days twice.
        info.AddLearnLevel(learned - learnLevel);
        learnLevel = learned;
        if (day < EndDay)
        {
            return false;
        }

        // 毕业
        IsDone = true;
        info.GetSchoolInfo().EndSchool();
        // XueLi becomes one past the finished school type. SchoolUI reads XueLi as the next school
        // type, so finishing type 2 next offers type 3.
        info.XueLi = (XueLiType)((int)schoolType + 1);
        RecordInfo record = new RecordInfo();
        record.recordtype = RecordType.RecordType_school;
        record.data_0 = BeginDay;
        record.data_1 = (int)schoolType;
        record.data_2 = schoolLvl;
        info.AddRecord(record);
        // People outside the player's family graduate without a box.
        if (!info.IsPlayerFamily)
        {
            return false;
        }
        PopBoxInfo box = new PopBoxInfo(string.Empty);
        box.title = LgManager.GetLgById(475);
        box.des = string.Format(LgManager.GetLgById(476), info.GetName(), PeopleInfoEnum.GetSchoolNameStr(schoolType, schoolLvl));
        box.btnTitle[0] = LgManager.GetLgById(10);
        box.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(box, 0);
        return true;
    }

    private int BoxClick(int type)
    {
        // Refreshes the main display; returning 0 closes the box.
        Game.Instance.UpdateInfo();
        return 0;
    }

    public override string SaveOther()
    {
        return string.Format("targetid=\"{0}\" schooltype=\"{1}\" schoollvl=\"{2}\" learn=\"{3}\"", targetId, (int)schoolType, schoolLvl, learnLevel);
    }

    /// <summary>
    /// 人物先读出来，这里把学校重新交给那个人
    /// </summary>
    public override void OpenOther(XmlElement elm)
    {
        targetId = int.Parse(elm.GetAttribute("targetid"));
        schoolType = (SchoolType)int.Parse(elm.GetAttribute("schooltype"));
        schoolLvl = int.Parse(elm.GetAttribute("schoollvl"));
        learnLevel = int.Parse(elm.GetAttribute("learn"));
        PeopleInfo info = Game.GameDataManager.PeopleM.GetPeopleInfo(targetId);
        if (info != null)
        {
            info.GetSchoolInfo().BeginSchool(schoolType, schoolLvl, BeginDay);
        }
    }
}
