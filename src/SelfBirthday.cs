/*
 * Birthday gift event. The money is a ninth of the deposit, or an age-based random sum when that
 * comes to zero or less, plus one random attribute gain of 1 or 2. Type -1 finishes with no
 * reward; any other type plays an ad, and PlayAds_Get then grants the money and gain.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;



public class SelfBirthday : GameEvent
{
    BigInteger money = 0;
    List<PeoAttrInfo> list = new List<PeoAttrInfo>();

    public SelfBirthday( int beginTime )
		:base( beginTime )
	{
		EndDay = -1;   
		EventType=GameEventType.event_selfBirthday;
	}
 public SelfBirthday()
    {
        EndDay = -1;   
        EventType = GameEventType.event_selfBirthday;
	}
 
    public override bool Update( int day )
	{
		base.Update( day );
		FamilyManager family = Game.GameDataManager.FamilyM ;
        BigInteger deposit = family.GetSelfDeposit();
        var selfinfo = family.SelfInfo;
  

        var birthinfo = selfinfo.GetBirthInfo();

        // Rounded down to hundreds; for example, deposit 100000 gives 11111, then 11100. Any
        // deposit below 900 gives 0 and takes the fallback.
        money = deposit / 9;
        money = money / 100 * 100;

        if (money <= 0)
        {
            int age = selfinfo.Age();
            // Age 20 gives Range(21000, 42000), then rounded down to hundreds.
            int min = (age+1) * 1000;
            int max = (age+1) * 2000;
            money = UnityEngine.Random.Range(min,max)/100*100;
        }



        var info = new PopBoxInfo(string.Empty);
        info.btnTitle[0] = LgManager.GetLgById(421);
        info.isShowClose = true;
        info.title = LgManager.GetLgById(41);
        string birstr = string.Format(LgManager.GetLgById(20),birthinfo.month,birthinfo.day);


      

        // Range(0,7) gives 0..6, so only the first seven PeoAttr values can be chosen, each with a
        // gain of 1 or 2.
        int random = UnityEngine.Random.Range(0, 7);
        PeoAttrInfo attinfo = new PeoAttrInfo((PeoAttr)random,(UnityEngine.Random.Range(1,3)));
        list.Add(attinfo);
            
        string changstr = PeopleInfoEnum.PeoAttrChange( list, 0 );
                

        var peoinfo = family.SelfInfo;
      
        info.des = string.Format(LgManager.GetEventDes(11), birstr, GlobaleData.MoneySplit(money.ToString())) + changstr;
        info.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(info, 0);
		return true;
	}
protected  int BoxClick(int type)
    {
		// Type -1 ends the event with no reward; every other type starts the ad and returns 1.
		if ( type == -1 )
		{
            this.IsDone = true;
            Game.Instance.UpdateInfo();
            return 0;
		}
        PalyAdsInfo newinfo;
        newinfo = new PalyAdsInfo();
        newinfo.palyAdsCallBack = PlayAds_Get;
        AdsManager.Instance.PlayAds(newinfo);
        return 1;

		
		
    }
    /// <summary>
    /// Applies the money and attribute list computed in Update, so the reward matches the popup
    /// text.
    /// </summary>
    public void PlayAds_Get(PalyAdsInfo info)
    {
        this.IsDone = true;
		Game.Instance.PopBox.Hide();
		FamilyManager family = Game.GameDataManager.FamilyM;
		family.AddSelfMoney( money, BillType.BillType_othershouru );
       
         family.SelfInfo.AddPeoAttr( list );
        
       
        Game.Instance.UpdateInfo();
    }
}
