/*
 * Runs a two-step father's birthday event. Update shows the first popup with the date of BeginDay.
 * Clicking it runs BoxClick, which may raise the player's PeoAttr_xq by 1 and then opens a second
 * popup. Clicking that one runs BoxClick2, which marks the event done.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class FatherBirthday : GameEvent
{
	
	public FatherBirthday( int beginTime )
		:base( beginTime )
	{
		// EndDay is -1 here as in the other constructor, so both construction paths give the same
		// event state.
		EndDay = -1;   // 一直激活状态
        EventType = GameEventType.event_fatherbirthday;
	
	}
public FatherBirthday()
    {
        EndDay = -1;   // 一直激活状态
        EventType = GameEventType.event_fatherbirthday;

    }
    public override bool Update( int day )
	{
        TimeInfo timeinfo = GlobaleData.GetTimeInfo(BeginDay);
		 base.Update( day );

		PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.btnTitle[0]= LgManager.GetLgById(37);
		info.title = string.Empty;
		string timestr= string.Format(LgManager.GetLgById(20), timeinfo.month, timeinfo.day);
        info.des = string.Format(LgManager.GetEventDes(6), timestr);
		info.onClickEvent = BoxClick;
		Game.Instance.PopBox.Show(info , 0);
		return true;
	}
/// <summary>
/// Returns 1 because the chain continues into a second popup; BoxClick2 ends the chain and returns
/// 0.
/// </summary>
protected  int BoxClick(int type)
    {
		
        PopBoxInfo info = new PopBoxInfo( string.Empty);
        info.btnTitle[0] = LgManager.GetLgById(10);
		info.title = LgManager.GetLgById(38);

		FamilyManager family = Game.GameDataManager.FamilyM ;

        string attchangestr = string.Empty;
        // The int overload of Range excludes its upper bound, so it yields 0..99 and the bonus has
        // an even 50% chance.
        if(UnityEngine.Random.Range(0,100)<50)
        {
            List<PeoAttrInfo> list = new List<PeoAttrInfo>();
            PeoAttrInfo attr = new PeoAttrInfo(PeoAttr.PeoAttr_xq,1);
            list.Add(attr);
            attchangestr = PeopleInfoEnum.PeoAttrChange(list,0);
            // The same attr object is used both for the change text and for the stat change, so
            // the popup shows exactly the amount applied.
            family.SelfInfo.AddPeoAttr(attr);
        }
        
        info.des = LgManager.RandomFatherBirthdayDes()+ attchangestr;
        info.onClickEvent = BoxClick2;
        Game.Instance.PopBox.Show(info, 0);
        return 1;
    }

    protected int BoxClick2(int type)
    {
        // The event is only marked done after the second popup is clicked, not after the first.
        this.IsDone = true;
        FamilyManager family = Game.GameDataManager.FamilyM;
        return 0;
    }
}
