/*
 * Handles a birth. Update looks up targetId and, unless she is usable, pregnant and has a partner,
 * marks the event done and returns false without any popup. Otherwise it creates GetBirthNum
 * children through FamilyManager.BirthChild with that partner as father, adds them to the
 * achievement counts and shows a one-button popup. BoxClick is the popup's click handler: it marks
 * the event done and refreshes the game, so the event stays open until the player answers.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 生孩子：怀孕到期，targetId 生下孩子；家族的多胞胎基因给出生几胞胎的几率（千分之）
/// </summary>
public class BitrhChildEvent : GameEvent
{
    // 怀孕的人
    public int targetId;

    public BitrhChildEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_birthchild;
    }

    public BitrhChildEvent()
    {
        EndDay = -1;
        EventType = GameEventType.event_birthchild;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        PeopleInfo mother = Game.GameDataManager.PeopleM.GetPeopleInfo(targetId);
        if (!PeopleInfo.IsCanUse(mother) || !mother.IsHuaiYun() || mother.HuaiYunPartner() == null)
        {
            IsDone = true;
            return false;
        }
        PeopleInfo father = mother.HuaiYunPartner();
        int childNum = GetBirthNum();
        List<string> names = new List<string>();
        for (int i = 0; i < childNum; i++)
        {
            PeopleInfo child = FamilyManager.BirthChild(mother, father, day);
            // Each name gets its sex symbol appended, and the names are joined with spaces into
            // text 517.
            names.Add(string.Format("{0}{1}", child.GetName(), LgManager.GetSexSymbol(child.Sex)));
        }
        Game.GameDataManager.ChengJiuM.AddChildNum(childNum);

        PopBoxInfo info = new PopBoxInfo(string.Format(LgManager.GetLgById(517), mother.GetName(), childNum, string.Join(" ", names)));
        info.title = LgManager.GetLgById(516);
        info.btnTitle[0] = LgManager.GetLgById(10);
        info.onClickEvent = BoxClick;
        Game.Instance.PopBox.Show(info, 0);
        return true;
    }

    /// <summary>
    /// 从八胞胎往下，每种按对应基因的效果（千分之）判定一次，都没中就是一个
    /// </summary>
    private static int GetBirthNum()
    {
        FamilyManager family = Game.GameDataManager.FamilyM;
        // Larger counts are tested first, so a hit for eight wins over any smaller gene that would
        // also hit. Genes that are missing or locked are skipped.
        for (int childNum = 8; 2 <= childNum; childNum--)
        {
            // The birth gene values are consecutive, so for example childNum 8 gives birth_2 + 6,
            // which is GeneType_birth_8.
            GeneInfo gene = family.GetGeneInfo(GeneType.GeneType_birth_2 + (childNum - 2));
            // Range(0, 1000) gives 0 to 999, so an effect value of 30 hits in 30 draws out of
            // 1000.
            if (gene != null && gene.IsUnLock && UnityEngine.Random.Range(0, 1000) < gene.GetEffectValue())
            {
                return childNum;
            }
        }
        return 1;
    }

    protected int BoxClick(int type)
    {
        this.IsDone = true;
        Game.Instance.UpdateInfo();
        return 0;
    }
}
