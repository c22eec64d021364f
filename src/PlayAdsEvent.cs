/*
 * Offers money for watching an ad. The amount comes from wages, or from age when wages are zero;
 * it never falls below deposit / 13 and is rounded down to thousands. Button type 0 plays the ad;
 * the callback logs the sum, adds it as othershouru, hides the popup and finishes.
 */
using System.Numerics;
using UnityEngine;

public class PlayAdsEvent : GameEvent
{
    public PlayAdsEvent(int beginTime)
        : base(beginTime)
    {
        EventType = GameEventType.event_palyAds;
    }
    public PlayAdsEvent()
    {
        EventType = GameEventType.event_palyAds;
    }
    BigInteger money;
    public override bool Update(int day)
    {
        base.Update(day);
        PeopleInfo selfinfo = Game.GameDataManager.GetSelfInfo();
        long wages = selfinfo.GetWages();
        // For example, with zero wages at age 20 the amount is 5000..7999 + 6000; 12345 then
        // rounds down to 12000.
        money = (long)(wages * Random.Range(6.0f, 9.00f));
        if (wages == 0)
        {
            money = Random.Range(5000, 8000) + selfinfo.Age() * 300;
        }
        BigInteger depostitMoney = selfinfo.Deposit / 13;
        if (money < depostitMoney)
        {
            money = depostitMoney;
        }
        money = money / 1000 * 1000;
        var info = new PopBoxInfo(string.Empty);
        info.title = string.Empty;
        info.des = string.Format(LgManager.GetLgById(399), GlobaleData.MoneySplit(money.ToString()));
        info.btnTitle[0] = LgManager.GetLgById(398);
        info.isShowClose = true;
        info.isShowMoney = true;
        info.isReport = false;
        info.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(info, 0);
        return true;
    }
    protected int BoxClick(int type)
    {
        // Type 0 keeps the event open until the ad callback; any other type finishes without
        // paying.
        if (type == 0)
        {
            PalyAdsInfo newinfo = new PalyAdsInfo();
            newinfo.palyAdsCallBack = PlayAdsCallBack;// 广告回调函数
            AdsManager.Instance.PlayAds(newinfo);
            return 1;
        }
        this.IsDone = true;
        return 0;

    }
    // 广告播放回调
    void PlayAdsCallBack(PalyAdsInfo info)
    {
        string moneystr = string.Format(LgManager.GetLgById(400), GlobaleData.MoneySplit(money.ToString()));
        Game.Instance.LogTextUI.Show(moneystr, LogType.LogType_good);
        Game.GameDataManager.FamilyM.AddSelfMoney(money, BillType.BillType_othershouru);
        Game.Instance.PopBox.Hide();
        this.IsDone = true;
    }
}
