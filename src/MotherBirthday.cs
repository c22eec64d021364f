/*
 * Two-step mother's birthday event. The first popup shows the date of BeginDay. Its click may
 * raise PeoAttr_xq by 1 and opens a second popup. Clicking that one marks the event done and
 * refreshes the displayed info.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class MotherBirthday : GameEvent
{
	
	public MotherBirthday( int beginTime )
		:base( beginTime )
	{
		EndDay = -1;   // 一直激活状态

        EventType = GameEventType.event_motherbirthday;
	}
 public MotherBirthday()
    {
        EndDay = -1;   // 一直激活状态

        EventType = GameEventType.event_motherbirthday;
	}
    public override bool Update( int day )
	{
        TimeInfo timeinfo = GlobaleData.GetTimeInfo(BeginDay);
		 base.Update( day );

		PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.btnTitle[0] = LgManager.GetLgById(37);
        info.title = string.Empty;
        string timestr = string.Format(LgManager.GetLgById(20), timeinfo.month, timeinfo.day);
        info.des = string.Format(LgManager.GetEventDes(10), timestr);
		info.onClickEvent = BoxClick;
		Game.Instance.PopBox.Show(info, 0);
		return true;
	}
protected  int BoxClick(int type)
    {
        PopBoxInfo info = new PopBoxInfo( string.Empty);
        info.btnTitle[0] = LgManager.GetLgById(10);
		info.title =LgManager.GetLgById(39);

		Game.Instance.PopBox.Show(info, 0);
		FamilyManager family = Game.GameDataManager.FamilyM ;


        string attchangestr = string.Empty;
        // Range(0,100) gives 0..99, so the +1 xq gain has a 50% chance and is applied before the
        // popup text is shown.
        if (UnityEngine.Random.Range(0, 100) < 50)
        {
            List<PeoAttrInfo> list = new List<PeoAttrInfo>();
            PeoAttrInfo attr = new PeoAttrInfo(PeoAttr.PeoAttr_xq, 1);
            list.Add(attr);
            attchangestr = PeopleInfoEnum.PeoAttrChange(list, 0);
            family.SelfInfo.AddPeoAttr(attr);
        }

        // The random description is followed by the attribute change text, which is empty when no
        // gain was rolled.
        info.des = LgManager.RandomMontherBirthdayDes()+ attchangestr;

        info.onClickEvent = BoxClick2;
        Game.Instance.PopBox.Show(info, 0);
        return 1;
    }
    /// <summary>
    /// Unlike the father's version, this refreshes the UI after finishing.
    /// </summary>
    protected int BoxClick2(int type)
    {
        this.IsDone = true;
        FamilyManager family = Game.GameDataManager.FamilyM;
        Game.Instance.UpdateInfo();
        return 0;

    }
}
