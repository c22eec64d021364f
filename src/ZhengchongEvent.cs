/*
 * Picks a random sibling and a random parent of the player, and when either list is empty it ends
 * at once with no popup. Otherwise a coin flip gives a direction of +1 or -1. That direction picks
 * the win or lose text and the sign of two random changes: one to the player's PeoAttr_xq, and one
 * to the chosen parent's favour toward the player. The texts for both changes are appended to the
 * popup. BoxClick ends the event only when that popup's button is pressed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 争宠：12岁以下有兄弟姐妹时，和兄弟姐妹争父母的宠爱，一半赢一半输
/// </summary>
public class ZhengchongEvent : GameEvent
{
    public ZhengchongEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_zhengchong;
    }

    public ZhengchongEvent()
    {
        EndDay = -1;
        EventType = GameEventType.event_zhengchong;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        List<CellDataInfo> brothers = new List<CellDataInfo>();
        List<PeopleInfo> parents = new List<PeopleInfo>();
        FamilyManager.GetParentsList(ref parents, self, true);
        if (Game.GameDataManager.FamilyM.GetBrotherList(self, ref brothers) == 0 || parents.Count == 0)
        {
            IsDone = true;
            return false;
        }
        PeopleInfo brother = (PeopleInfo)brothers[UnityEngine.Random.Range(0, brothers.Count)];
        PeopleInfo parent = parents[UnityEngine.Random.Range(0, parents.Count)];
        // The parent's title fills slot {1} of text 527 or 528, and the sibling's name fills slot
        // {0}.
        string chengHu = PeopleInfoEnum.GetChengHu(PeopleInfoEnum.GetParentsChengHu(self, parent));
        int dir = UnityEngine.Random.Range(0, 2) == 0 ? 1 : -1;
        string des = string.Format(LgManager.GetLgById(dir == 1 ? 527 : 528), brother.GetName(), chengHu);
        des += FamilyManager.RandomPeoAttr(self, dir, 100, new List<PeoAttr> { PeoAttr.PeoAttr_xq });
        des += FamilyManager.RandomHaoGanDu(parent, self, dir, 1f);
        PopBoxInfo info = new PopBoxInfo(des);
        info.title = LgManager.GetLgById(526);
        info.btnTitle[0] = LgManager.GetLgById(10);
        info.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(info, 0);
        return true;
    }

    protected int BoxClick(int type)
    {
        this.IsDone = true;
        Game.Instance.UpdateInfo();
        return 0;
    }
}
