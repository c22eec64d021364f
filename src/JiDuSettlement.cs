/*
 * Holds the quarter-end settlement event and the birth event. JiDuSettlement.Update runs the data
 * manager's end settlement, then merges bill entries from the relevant people by BillType. For a
 * minor that means the parents; for an adult it means self plus a living spouse. It totals
 * expenses and income and shows them with budget = income - expense in a popup. BirthEvent shows
 * one popup with a random birth time and size for the player.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Low priority with EndDay -1; finishes only when the popup is clicked with type 0.
/// </summary>
public class JiDuSettlement : GameEvent
{
	public JiDuSettlement( int beginTime )
		:base( beginTime )
	{
		EndDay = -1;
		this.Priority = EventPriority.low;
        EventType = GameEventType.event_jidusettle;

    }
    public JiDuSettlement()
    {
        EndDay = -1;
        this.Priority = EventPriority.low;
        EventType = GameEventType.event_jidusettle;

    }
    /// <summary>
    /// Sums money per BillType. The first entry of a type is inserted as is; later entries replace
    /// it with a new BillInfo holding the running sum. For example, wages 3000 then wages 2000
    /// gives 5000.
    /// </summary>
    void AddBillInfo(ref Dictionary<BillType, BillInfo> billlist ,BillInfo addinfo)
    {
        BillInfo info;
        BillType type = addinfo.billtype;
        long money = addinfo.money;
        if (!billlist.TryGetValue(type, out info))//非正常返回为假
        {
            info = new BillInfo();
            info.billtype = type;
            info.money = money;
            billlist.Add(info.billtype, info);
        }
        else
        {

            BillInfo newinfo = new BillInfo();
            newinfo.billtype = type;
            newinfo.money = info.money + money;
            billlist[type] = newinfo;

        }
    }
    /// <summary>
    /// Returns 0 for a type that is absent, so missing categories add nothing to the totals.
    /// </summary>
    long GetBillInfo(ref Dictionary<BillType, BillInfo> billlist, BillType type)
    {
        BillInfo info;
        if (billlist.TryGetValue(type, out info))//非正常返回为假
        {
            return info.money;
        }
        else
        {
            return 0;
        }
    }
    public override bool Update( int day )
	{
        TimeInfo timeinfo = GlobaleData.GetTimeInfo(BeginDay);
        base.Update( day );
        // End settlement runs before any bill list is read.
        Game.GameDataManager.JiDuEndSettlementt();
        
        FamilyManager family = Game.GameDataManager.FamilyM;
        var selfinfo = family.SelfInfo;

        int adultage= GlobaleData.GetAdultAge();
        int selfage = selfinfo.Age();
        var mapbillinfo = new Dictionary<BillType, BillInfo>();
        long zhichu =0;
        long shouru =0;
        long yusuan =0;
        int zhichustrid =0;
        int shourustrid =0;
        int yusuanstrid =0;
        string venturestr=string.Empty;
        // Minor: the family's numbers come from every parent returned by GetParentsList, and text
        // ids 21/22/26 label the lines.
        if (selfage < adultage)//未成年
        {
    
                var parentslist = new List<PeopleInfo>();
                FamilyManager.GetParentsList(ref parentslist, selfinfo);
                for (int i = 0; i < parentslist.Count; i++)
                {
                    var parentinfo = parentslist[i];
                    var curmapbillinfo = parentslist[i].GetBillinfoList();
                
                    foreach (var k in curmapbillinfo.Values)
                    {
                        AddBillInfo(ref mapbillinfo,k);
                    }

                }
            
            zhichustrid = 21;
            shourustrid = 22;
            yusuanstrid = 26;
            var ventureparsentslist = new List<PeopleInfo>();
            // A second parents query with an extra true argument. If it returns nobody, text 257
            // is added as the last popup line; otherwise that line stays empty.
            FamilyManager.GetParentsList(ref ventureparsentslist, selfinfo,true);

            if (ventureparsentslist.Count > 0)
            {
            }
            else//风险投资
            {
                venturestr = LgManager.GetLgById(257);
            }
        }
        else
        {
            // Adult: the spouse's bills count only when a spouse exists and is not dead; the
            // player's own bills always count.
            var spouse = selfinfo.Spouse();
            if (spouse != null)
            {
                if (!spouse.IsDead())
                {
                    var spousemapbillinfo = spouse.GetBillinfoList();
                    foreach (var k in spousemapbillinfo.Values)
                    {
                        AddBillInfo(ref mapbillinfo, k);
                    }
                }
            }




            var selfmapbillinfo = selfinfo.GetBillinfoList();
                foreach(var k in selfmapbillinfo.Values)
                {
                    AddBillInfo(ref mapbillinfo, k);
                }
            
            
         
           
            zhichustrid = 24;
            shourustrid = 23;
            yusuanstrid = 25;
           




        }


        string daystr=string.Format(LgManager.GetLgById(36), LgManager.GetJiDu( timeinfo.jidu  ));
        // Expense is dailylife + xuefei + naifen; income is wages + bonus + othershouru. Other
        // bill types are ignored. For example, income 8000 and expense 5000 give a budget of 3000;
        // the budget is negative when expense is larger.
        zhichu += GetBillInfo(ref mapbillinfo, BillType.BillType_dailylife);
       
        zhichu += GetBillInfo(ref mapbillinfo, BillType.BillType_xuefei);
        zhichu += GetBillInfo(ref mapbillinfo, BillType.BillType_naifen);
        shouru += GetBillInfo(ref mapbillinfo, BillType.BillType_wages);
        shouru += GetBillInfo(ref mapbillinfo, BillType.BillType_bonus);
        shouru += GetBillInfo(ref mapbillinfo, BillType.BillType_othershouru);
         yusuan = shouru-zhichu;

        string zhichustr= LgManager.GetKeyValue(LgManager.GetLgById(zhichustrid), GlobaleData.MoneySplit(zhichu.ToString()));
        string shourustr = LgManager.GetKeyValue(LgManager.GetLgById(shourustrid), GlobaleData.MoneySplit(shouru.ToString()));
        string yusuanstr = LgManager.GetKeyValue(LgManager.GetLgById(yusuanstrid), GlobaleData.MoneySplit(yusuan.ToString()));
        // Layout is a quarter header followed by the expense, income, budget and venture lines.
        string content = string.Format(">>> {0} <<<\n{1}\n{2}\n{3}\n{4}", daystr, zhichustr, shourustr, yusuanstr, venturestr);
        //show
        var info = new PopBoxInfo(string.Empty);
        info.btnTitle[0] = LgManager.GetLgById(10);
        info.title = string.Empty;
        info.des = content;
        info.isReport = false;
        info.onClickEvent = BoxClick;
          Game.Instance.PopBox.Show(info, 0);
        return true;
	}

    /// <summary>
    /// Only type 0 finishes and refreshes the UI; any other type returns 1 and leaves the event
    /// open.
    /// </summary>
    int BoxClick( int type )
    {
        if (type == 0)
        {
			this.IsDone = true;
            Game.Instance.UpdateInfo();
			return 0;
        }

		return 1;
	}		
	void OpenMonthZhangDan()
    {
		

	}
}

/// <summary>
/// EndDay -1; finishes on any click.
/// </summary>
public class BirthEvent : GameEvent
{
    public BirthEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_bornevent;

    }
    public BirthEvent()
    {
        EndDay = -1;
        EventType = GameEventType.event_bornevent;

    }
    public override bool Update(int day)
    {
        TimeInfo timeinfo = GlobaleData.GetTimeInfo(BeginDay);
        PeopleInfo selfinfo = Game.GameDataManager.GetSelfInfo();
        base.Update(day);

        var info = new PopBoxInfo(string.Empty);
        info.btnTitle[0] = LgManager.GetLgById(10);
        info.title = LgManager.GetLgById(34);
        int eventid = 7;
        string timestr = string.Format(LgManager.GetLgById(20), timeinfo.month, timeinfo.day);

        // Int Range excludes its upper bound: hour 0..23, minute and second 1..59, weight 4..7,
        // lengthDigit 1..8.
        var hour = UnityEngine.Random.Range(0, 24);
        var minute = UnityEngine.Random.Range(1, 60);

        var second = UnityEngine.Random.Range(1, 60);
        var weigth = UnityEngine.Random.Range(4, 8);
        var lengthDigit = UnityEngine.Random.Range(1, 9);
        // Description 7 is used when Sex is true, 8 otherwise.
        if(!selfinfo.Sex)
        {
            eventid = 8;
        }
        info.des = string.Format(LgManager.GetEventDes(eventid), timestr, hour, minute, second, weigth, lengthDigit, selfinfo.GetName() );
        
       
        info.onClickEvent = BoxClick;
        info.isReport = false;
        Game.Instance.PopBox.Show(info, 0);
        return true;
    }
    protected int BoxClick(int type)
    {
         this.IsDone = true;
        return 0;
    }
}
