/*
 * Reward event that only fires in certain years. It computes a money sum and two attribute gains
 * and shows them in a popup. Button type 0 plays an ad, and the ad callback grants the money and
 * gains and closes the popup. In a non-matching year it finishes at once without a popup.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Numerics;

public class KakaBirthdayEvent : GameEvent
{
    public KakaBirthdayEvent(int beginTime)
        : base(beginTime)
    {
        EventType = GameEventType.event_kakaBirthday;
    }
    public KakaBirthdayEvent()
    {
        EventType = GameEventType.event_kakaBirthday;
    }
    BigInteger money;
    List<PeoAttrInfo> list = new List<PeoAttrInfo>();
    public override bool Update(int day)
    {
        base.Update(day);
        TimeInfo timeinfo= Game.GameDataManager.GetTimeInfo();
        var year = timeinfo.year;
        var beginyear= GlobaleData.GetBeginYear();
        Debug.Log("KakaBirthdayEvent year = "+ year);
        bool istrue = false;
        // Up to 10 years after the begin year it fires on even years, later on years divisible by
        // 3. For example, with begin year 2000, 2004 fires, 2011 does not and 2013 does.
        if(year<=beginyear+10)
        {
            if(year%2==0)
            {
                istrue = true;
            }
        }
        else
        {
            if (year % 3 == 0)
            {
                istrue = true;        
            }
        }
        if(!istrue)
        {
            this.IsDone = true;
            return false;
        }
        
        PeopleInfo selfinfo = Game.GameDataManager.GetSelfInfo();
          
        long wages = selfinfo.GetWages();
        // The float Range includes both ends, so money is wages × 6..10, truncated. With zero
        // wages it is 10000..14999 + age × 500.
        money = (long)(wages * Random.Range(6.0f,10.00f));
        if(wages==0)
        {
            money=Random.Range(10000, 15000) + selfinfo.Age() * 500;
        }
        // The reward never falls below deposit / 8. It is then rounded down to thousands; for
        // example, 14600 becomes 14000.
        BigInteger depostitMoney = selfinfo.Deposit / 8;
        if (money < depostitMoney)
        {
            money = depostitMoney;
        }
        money=money/1000*1000;
        PeoAttrInfo xqinfo = new PeoAttrInfo(PeoAttr.PeoAttr_xq,Random.Range(2,6));
        PeoAttrInfo zsInfo = new PeoAttrInfo(PeoAttr.PeoAttr_zs, Random.Range(2, 6));
        // Stored in the field so ResultEvent applies the same gains the popup text lists.
        list.Add(xqinfo);
        list.Add(zsInfo);
        string attchangestr=PeopleInfoEnum.PeoAttrChange(list, 0);
        string desmoney = string.Format(LgManager.GetLgById(396), GlobaleData.MoneySplit(money.ToString()));
        string des = string.Format("{0}\n{1}\n{2}" , LgManager.GetKakaBirthday(), desmoney, attchangestr);
        var info = new PopBoxInfo(string.Empty);
        info.title = LgManager.GetLgById(395);
        info.des = des;
        info.btnTitle[0] = LgManager.GetLgById(398);
        info.isShowMoney = true;
        info.isShowClose = true;
        info.isReport = false;
        info.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(info, 0);
        return true;
    }
    /// <summary>
    /// Type 0 starts the ad and returns 1, keeping the event open until the callback. Any other
    /// type finishes with no reward.
    /// </summary>
    protected int BoxClick(int type)
    {
        if(type==0)
        {
            PalyAdsInfo newinfo = new PalyAdsInfo();
            newinfo.palyAdsCallBack = PlayAdsCallBack;// 广告回调函数
            AdsManager.Instance.PlayAds(newinfo);
            return 1;
        }
        this.IsDone = true;
        return 0;
    }
    /// <summary>
    /// Reached only through the ad callback. It logs and adds the money as othershouru, hides the
    /// popup, refreshes the UI, applies the attribute list and marks the event done.
    /// </summary>
    void ResultEvent()
    {
        string moneystr=string.Format(LgManager.GetLgById(397), GlobaleData.MoneySplit(money.ToString()));
        Game.Instance.LogTextUI.Show(moneystr, LogType.LogType_good);
        Game.GameDataManager.FamilyM.AddSelfMoney(money, BillType.BillType_othershouru);
        Game.Instance.PopBox.Hide();
        Game.Instance.UpdateInfo();
        PeopleInfo selfinfo = Game.GameDataManager.GetSelfInfo(); ;
        selfinfo.AddPeoAttr(list);
        this.IsDone = true;
    }
    // 广告播放回调
    void PlayAdsCallBack(PalyAdsInfo info)
    {
        ResultEvent();
        return;
    }
}
