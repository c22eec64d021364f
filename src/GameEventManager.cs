/*
 * Holds the pending game events and decides which one runs each day. JiDuBeginSettlementt works
 * only when the date's day field is 1. It queues events fixed by birthdays, age or year, and
 * others chosen by random rolls. It ends by adding a settlement event and a next-quarter event 89
 * days ahead. UpdateEvent drops finished events, sorts the rest and steps them in order until one
 * reports that it fired. Save writes only event_dushu events, and Open can rebuild only those.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class GameEventManager : IGameManager
{
    // 事件列表
    List<GameEvent> gameEventList = new List<GameEvent>();

    public GameEventManager()
    {
    }

    public void InitInfo()
    {

    }

    public void AddGameEvent(GameEvent gameevent)
    {
        gameEventList.Add(gameevent);
    }

    public void RemoveGameEvent(GameEvent gameevent)
    {
        gameEventList.Remove(gameevent);
    }

    /// <summary>
    /// 最顶级的事情
    /// </summary>
    /// <returns></returns>
    public GameEvent TopGameEvent()
    {
        int size = gameEventList.Count;
        if (0 < size)
        {
            return gameEventList[0];
        }
        return null;
    }

    public void RemoveAllEvent()
    {
        gameEventList.Clear();
    }

    /**
     * 季度开始事件处理
     * 
     * */
    public void JiDuBeginSettlementt()
    {
        Debug.Log("季度初：添加要加入的事件");
        int adulage = GlobaleData.GetAdultAge();
        TimeInfo timeinfo = Game.GameDataManager.GetTimeInfo();
        TimeInfo curinfo = timeinfo;
        // Rewrites year as a count from GetBeginYear(), with the first game year as 1. The year ==
        // 1 and year == 2 checks below depend on this.
        timeinfo.year = timeinfo.year - GlobaleData.GetBeginYear() + 1; // 得到真实的年份
        int curday = timeinfo.totalDay;

        if (timeinfo.day != 1)
        {
            // 只会在第一天发事件
            return;
        }

        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        TimeInfo selfbirthInfo = self.GetBirthInfo();

        // When curday is the quarter's first day, curday - 1 + jiduday lands on the matching day
        // of this quarter. For example, curday 1000 with jiduday 45 gives day 1044.
        Debug.Log(string.Empty);
        // 如果出生的季度相同
        if (1 == timeinfo.year && selfbirthInfo.jidu == timeinfo.jidu)
        {
            // 出生
            BirthEvent birthevent = new BirthEvent(curday - 1 + selfbirthInfo.jiduday);
            AddGameEvent(birthevent);

            // 1岁的压岁钱
            YuYueRewardEvent yuyueevent = new YuYueRewardEvent(curday - 1 + selfbirthInfo.jiduday);
            AddGameEvent(yuyueevent);
        }

        // 满月酒 only one
        int manyuejiuday = self.DateOfBirth + GlobaleData.MonthNum;
        // The party day is 30 days after birth. It is queued only while that day has not passed
        // and falls in the current quarter.
        TimeInfo manyuejiujiudu = GlobaleData.GetTimeInfo(manyuejiuday);
        // 季度相同，并且处于满月时间内
        if (curinfo.totalDay <= manyuejiuday && manyuejiujiudu.jidu == curinfo.jidu)
        {
            ManYueJiuEvent manyuejiuevent = new ManYueJiuEvent(manyuejiuday);
            AddGameEvent(manyuejiuevent);
        }

        // 大于一岁。
        if (1 < timeinfo.year && selfbirthInfo.jidu == timeinfo.jidu)
        {
            // 大于1岁
            // 本人生日
            SelfBirthday birthdayevent = new SelfBirthday(curday - 1 + selfbirthInfo.jiduday);
            AddGameEvent(birthdayevent);

            // The HaveBirthJiDu count is compared with 18 × 4 = 72, which is the adult age in
            // quarters.
            if (self.HaveBirthJiDu( curinfo.totalDay) == adulage * 4)
            {
                // 成年
                SelfAdultEvent adultevent = new SelfAdultEvent(curday - 1 + selfbirthInfo.jiduday);
                AddGameEvent(adultevent);
            }
        }

        /// 卡卡生日事件
        if (4 == timeinfo.jidu)
        {
            // curday - 1 + 30 + 13 is curday + 42.
            KakaBirthdayEvent kakaBR = new KakaBirthdayEvent(curday - 1 + GlobaleData.MonthNum + 13);
            AddGameEvent(kakaBR);
        }

        /// 广告事件
        if (Random.Range(0, 100) < 6)
        {
            // Range(0, 100) < 6 is a 6-in-100 chance. Range(1, 88) places the event 1 to 87 days
            // after curday.
            PlayAdsEvent playadsevent = new PlayAdsEvent(curday + Random.Range(1, 88));
            AddGameEvent(playadsevent);
        }
        

        // 胎儿出生事件。
        {
            /// 找到播送的子嗣
            PeoPleManager mgr = Game.GameDataManager.PeopleM;
            List<PeopleInfo> templist = new List<PeopleInfo>();
            // templist receives the people to handle. The returned count is only logged. Each
            // listed person gets a birth event at their HuaiYunEndTime, with targetId set to their
            // PeoPleID.
            int numsize = mgr.CheckPlayerBirthChildList(ref templist, curinfo.jidu);
            for (int i = 0; i < templist.Count; i++) {
                PeopleInfo ele = templist[i];
                BitrhChildEvent baby = new BitrhChildEvent(ele.HuaiYunEndTime);
                baby.targetId = ele.PeoPleID;
                AddGameEvent(baby);
            }

            if (0 < numsize) {
                Debug.Log("have huai yun event:" + numsize);
            }
        }

        if (2 == timeinfo.year && 4 == timeinfo.jidu)
        {
            // 订婚， 第二年 第四季度
            GuangJieEvent guangjieE = new GuangJieEvent(curday + Random.Range(1, 85));
            AddGameEvent(guangjieE);
        }

        if (self.HaveBirthJiDu(curday) == GlobaleData.GotoSchoolAgeLimit() * 4)
        {
            // 开学事件
            KaiXueEVent kaixeu = new KaiXueEVent(curday + 3 * 4);
            // Runs at 3 × 4 = 12 quarters and places the event 12 days after curday.
            AddGameEvent(kaixeu);
        }

        // 第一年出生的季度，不添加以下事件
        bool isAbleCrt = true;
        // This is the same condition as the birth block above, so nothing below is added in the
        // quarter of the player's birth.
        if (1 == timeinfo.year && timeinfo.jidu == selfbirthInfo.jidu)
            isAbleCrt = false;
        if(isAbleCrt)
        {
            int curage = self.Age();
            FamilyManager famM = Game.GameDataManager.FamilyM;
            // 父亲
            PeopleInfo father = self.Father();
            if (PeopleInfo.IsCanUse(father) && father.IsThisJiDuBirth(timeinfo.jidu))
            {
                // 父亲生日
                TimeInfo birthInfo = father.GetBirthInfo();
                FatherBirthday fatherevent = new FatherBirthday(curday - 1 + birthInfo.jiduday);
                AddGameEvent(fatherevent);
            }

            // 母亲
            PeopleInfo mother = self.Mother();
            if (PeopleInfo.IsCanUse(mother) && mother.IsThisJiDuBirth(timeinfo.jidu))
            {
                // 母亲生日
                TimeInfo birthInfo = mother.GetBirthInfo();
                MotherBirthday motherevent = new MotherBirthday(curday - 1 + birthInfo.jiduday);
                AddGameEvent(motherevent);
            }

            // This roll is a 10-in-100 chance under age 18. The rolls that follow are 6 in 100
            // under 12, 8 in 100 from age 3, and 9 in 100 from age 4.
            if (curage < adulage && Random.Range(0, 100) < 10)
            {
                // 零花钱事件
                LingHuaQianEvent lhq = new LingHuaQianEvent(curday + Random.Range(1, 88));
                AddGameEvent(lhq);
            }

            if (curage < 12 && Random.Range(0, 100) < 6)
            {
                ZhengchongEvent equipetevent = new ZhengchongEvent(curday + Random.Range(2, 88));
                AddGameEvent(equipetevent);
            }

            if (3 <= curage &&  Random.Range(0, 100) < 8)
            {
                // 父母吵架事件
                ParentsChaoJiaEvent pveent = new ParentsChaoJiaEvent(curday + Random.Range(2, 88));
                AddGameEvent(pveent);
            }

            if (4 <= curage && Random.Range(0, 100) < 9)
            {
                // 打架事件
                DaJiaEvent dajiaE = new DaJiaEvent(curday + Random.Range(1, 88));
                AddGameEvent(dajiaE);
            }
            
            // Past age 18, this event is queued every quarter without a roll, because it makes its
            // own checks when it fires.
            if (adulage < curage)
            {
                // 发现地下情
                FaXianDiXiaQingEvent faxiandixiaqingE = new FaXianDiXiaQingEvent(curday + Random.Range(1, 88));
                AddGameEvent(faxiandixiaqingE);
            }
        }

        // This check sits outside the isAbleCrt block, so the event is queued whenever a usable
        // spouse exists, even in the birth quarter.
        if (PeopleInfo.IsCanUse(self.Spouse()))
        {
            // 外遇事件
            WaiYuEvent wyEvent = new WaiYuEvent(curday + Random.Range(1, 88));
            AddGameEvent(wyEvent);
        }
        /**
         * 季度结算
         * */
        JiDuSettlement celltesevent = new JiDuSettlement(timeinfo.totalDay + 89); /// 季度
        AddGameEvent(celltesevent);

        AddNextJiDuEvent();
    }

    public void AddNextJiDuEvent()
    {
        TimeInfo timeinfo = Game.GameDataManager.GetTimeInfo();
        // When totalDay is a quarter's first day, + 89 is that quarter's 90th day. The settlement
        // event queued before this uses the same offset.
        NextJiDuEvent nextJidu = new NextJiDuEvent(timeinfo.totalDay + 89);
        AddGameEvent(nextJidu);
    }

    // 按开始时间、优先级、事件类型排序
    private void SortEvent()
    {
        // List.Sort is not stable, so events equal in day, priority and type can come out in any
        // order.
        gameEventList.Sort((GameEvent x, GameEvent y) =>
        {
            if (x.BeginDay != y.BeginDay)
            {
                return x.BeginDay.CompareTo(y.BeginDay);
            }
            if (x.Priority != y.Priority)
            {
                // 数值越大优先级越高
                return y.Priority.CompareTo(x.Priority);
            }
            return x.EventType.CompareTo(y.EventType);
        });
    }

    public bool UpdateEvent(int day)
    {
        // Done events are removed before sorting, so they are never stepped again.
        RmoveDoneEvent();
        SortEvent();
        for (int i = 0; i < gameEventList.Count; i++)
        {
            GameEvent ele = gameEventList[i];
            if (!ele.IsDone)
            {
                // Step runs Update only once the event's day has come. An event that ends without
                // showing anything returns false, and the loop moves on.
                bool isUpdate = ele.Step(day);
                if (isUpdate)
                {
                    TimeInfo info = GlobaleData.GetTimeInfo(ele.BeginDay);
                    string logstr = string.Format("更新事件：<{0}/{1}/{2}> = {3} -eventtype:{4}", info.year, info.month, info.day, info.totalDay, ele.EventType);
                    Debug.Log(logstr);
                    RmoveDoneEvent();
                    // At most one event reports firing per call. The rest wait for the next call,
                    // which sorts again first.
                    return isUpdate;
                }
            }
        }
        RmoveDoneEvent();
        return false;
    }

    private void RmoveDoneEvent()
    {
        // Walking backwards keeps RemoveAt from shifting items that have not been visited yet.
        for (int i = gameEventList.Count - 1; 0 <= i; i--)
        {
            if (gameEventList[i].IsDone)
            {
                gameEventList.RemoveAt(i);
            }
        }
    }

    public GameEvent CreateEvent(GameEventType eventType)
    {
        return null;
    }

    public string Save()
    {
        string info = string.Empty;
        foreach (GameEvent ele in gameEventList)
        {
            // 只保存读书事件
            if (ele.EventType == GameEventType.event_dushu)
            {
                string eleminfo = ele.Save();
                info = string.Format("{0}\n{1}", info, eleminfo);
                Debug.Log("保存事件：" + ele.EventType);
            }
        }
        return string.Format("<gameeventlist> \n{0}\n</gameeventlist>", info);
    }

    public void Open(XmlElement gameeventListElm)
    {
        gameEventList.Clear();
        XmlNodeList nodes = gameeventListElm.ChildNodes;
        // The type attribute picks the class. Types that CreatGameEventByType does not handle are
        // logged and dropped.
        foreach (XmlElement elm in nodes)
        {
            GameEventType type = (GameEventType)int.Parse(elm.GetAttribute("type"));
            GameEvent gameevent = CreatGameEventByType(type);
            if (gameevent != null)
            {
                gameevent.Open(elm);
                gameEventList.Add(gameevent);
            }
            else
            {
                Debug.LogError("空事件");
            }
        }
    }

    public GameEvent CreatGameEventByType(GameEventType type)
    {
        GameEvent gameevent = null;
        if (type == GameEventType.event_dushu)
        {
            gameevent = new ReadBookEvent();
        }
        return gameevent;
    }
}
