/*
 * Plays schooling and work: kindergarten through to graduation and its record, the age and term
 * refusals, enrolling a child from the relations screen, and the job cycle of taking, satisfying,
 * promoting and leaving. MakeQualified starts a fresh game with a qualified 20-year-old, and
 * TakeAJob then applies until a job is held.
 */
using Xunit;

/// <summary>Kindergarten to graduation, a child's school through the relatives, and a job.</summary>
public class SchoolWorkTest : SceneTest
{
    [Fact]
    public void AThreeYearOldGoesToKindergartenAndGraduates()
    {
        NewGame();
        SetAge(Self, 3);
        Do("call Game/funcUI SchoolClick", "call Game/schoolui/list/cell0 BtnClick 0");
        Assert.Equal(SchoolType.School_youeryuan, Self.GetSchoolInfo().SchoolType);
        // Five quarters, 450 days, complete kindergarten without the school screen opening again.
        for (int i = 0; i < 5; i++)
        {
            PlayQuarter();
            Assert.False(Game.Instance.SchoolUI.gameObject.activeSelf);
        }

        Assert.Equal(XueLiType.XueLi_youeryuan, Self.XueLi);
        Assert.Equal(SchoolType.School_null, Self.GetSchoolInfo().SchoolType);
        Assert.Equal(400, (int)Self.GetLearnLevel());
        Do("call Game/funcUI ZhuanJiClick");
        // Text 264 records an entry 450 days back and an end 90 days back, at the close of the
        // first of the five quarters.
        string record = string.Format(LgManager.GetLgById(264), LgManager.GetTimeInfo(Data.Day - 450), LgManager.GetTimeInfo(Data.Day - 90), PeopleInfoEnum.GetSchoolNameStr(SchoolType.School_youeryuan, 0));
        Assert.Contains(record, Screen);
    }

    [Fact]
    public void SchoolIsRefusedTooYoungAndWhileAtSchool()
    {
        NewGame();
        SetAge(Self, 2);
        Do("call Game/funcUI SchoolClick", "call Game/schoolui/list/cell0 BtnClick 0");
        // At 2 the entry is refused with text 243, filled with the minimum age 3.
        Assert.Contains(string.Format(LgManager.GetLgById(243), 3), Screen);
        Assert.Equal(SchoolType.School_null, Self.GetSchoolInfo().SchoolType);

        // SetAge subtracts from the birth date, so adding a year makes the player 3.
        SetAge(Self, 1);
        Do("call Game/schoolui/list/cell1 BtnClick 0", "call Game/funcUI SchoolClick", "call Game/schoolui/list/cell2 BtnClick 0");
        Assert.Equal(1, Self.GetSchoolInfo().SchoolLvl);

        // Adding 15 years makes the player 18. The budget's text 24 must show 3600 plus the school
        // fee.
        SetAge(Self, 15);
        Assert.Contains(LgManager.GetKeyValue(LgManager.GetLgById(24), GlobaleData.MoneySplit(3600 + Self.GetSchoolInfo().GetXueFei())), PlayToBudget());
    }

    [Fact]
    public void AParentEnrolsAChildThroughTheRelatives()
    {
        NewGame();
        SetAge(Self, 30);
        // The child is four years old, at 360 days a year.
        PeopleInfo partner = FamilyManager.GeneralLover(Self);
        PeopleInfo child = FamilyManager.BirthChild(Self, partner, Data.Day - 4 * 360);
        Do("call Game/funcUI GuanXiClick");
        string cell = CellOf("Game/guanxi/list", child);

        // The popup's button 2 opens the school screen for that child, and cell3 enrols it at
        // level 3.
        Do("call " + cell + " BtnClick 0", "call Game/popBox BtnClick 2");
        Assert.True(Game.Instance.SchoolUI.gameObject.activeSelf);
        Do("call Game/schoolui/list/cell3 BtnClick 0");

        Assert.Equal(SchoolType.School_youeryuan, child.GetSchoolInfo().SchoolType);
        Assert.Equal(3, child.GetSchoolInfo().SchoolLvl);
        Assert.False(Game.Instance.SchoolUI.gameObject.activeSelf);
        Assert.Equal(GameEventType.event_dushu, Data.GameEventM.TopGameEvent().EventType);
    }

    private void MakeQualified()
    {
        NewGame();
        SetAge(Self, 20);
        Self.XueLi = XueLiType.XueLi_daxue;
        Self.SetLearnLevel(1000000);
        Self.AddMoney(1000000, BillType.BillType_othershouru);
        for (int i = 0; i < 7; i++)
        {
            // Sets each of the first seven attributes, indices 0 to 6, to 250.
            Self.SetPeoAttr((PeoAttr)i, 250);
        }
    }

    private void TakeAJob()
    {
        Do("call Game/funcUI WorkClick");
        // Refreshing and confirming must replace the first offer.
        CellDataInfo offer = ScenePlayer.Find("Game/workui/worklist/cell0").GetComponent<ScroViewCell>().Data;
        Do("call Game/workui RefreshWorkListClick", "call Game/popBox BtnClick 0");
        Assert.NotSame(offer, ScenePlayer.Find("Game/workui/worklist/cell0").GetComponent<ScroViewCell>().Data);
        // Up to 50 tries are made. Each refills stamina, applies for the first offer and confirms
        // two popups, until a job is held.
        for (int i = 0; i < 50 && Self.GetWorkInfo().Worktype == WorkType.Other_NoWork; i++)
        {
            Data.FamilyM.TiLi = GlobaleData.GetTiLiMax();
            Do("call Game/workui FuncBtnClick 0", "call Game/workui/worklist/cell0 BtnClick 0", "call Game/popBox BtnClick 0", "call Game/popBox BtnClick 0");
        }
        Assert.Equal(WorkType.WorkType_chushi, Self.GetWorkInfo().Worktype);
    }

    [Fact]
    public void AnAdultTakesAJobWorksUpSatisfactionIsPromotedAndLeaves()
    {
        MakeQualified();
        TakeAJob();
        WorkInfo work = Self.GetWorkInfo();
        Assert.Equal(Data.Day, work.BeginWorkTime);
        Assert.Equal(1, Data.ChengJiuM.WorkCount);
        Assert.Contains("workInfoText1: " + LgManager.GetKeyValue(LgManager.GetLgById(83), work.GetName()), Screen);

        int level = work.GetLevel();
        // Working in activity cell0, with stamina refilled each time, raises satisfaction until it
        // reaches its maximum, within 50 tries.
        for (int i = 0; i < 50 && work.ManYiDu() < work.GetManYiDuMax(); i++)
        {
            Data.FamilyM.TiLi = GlobaleData.GetTiLiMax();
            Do("call Game/workui/activitylist/cell0 BtnClick 0", "call Game/popBox BtnClick 0");
        }
        Assert.Equal(work.GetManYiDuMax(), work.ManYiDu());
        long wages = work.GetWages();
        // At full satisfaction, cell5 promotes the player one level and raises the wages.
        Do("call Game/workui/activitylist/cell5 BtnClick 0");
        Assert.Equal(level + 1, work.GetLevel());
        Assert.True(work.GetWages() > wages);
        Do("call Game/popBox BtnClick 0");

        // Cell4 and its confirmation leave the job and show text 250.
        Do("call Game/workui/activitylist/cell4 BtnClick 0", "call Game/popBox BtnClick 0");
        Assert.Equal(WorkType.Other_NoWork, work.Worktype);
        Assert.Contains(LgManager.GetLgById(250), Screen);
    }

    [Fact]
    public void WorkIsRefusedTooYoungWithoutTheTermsAndPromotionWithoutSatisfaction()
    {
        NewGame();
        SetAge(Self, 15);
        Do("call Game/funcUI WorkClick", "call Game/workui/worklist/cell0 BtnClick 0");
        // At 15 the job is refused with text 427, filled with the working age.
        Assert.Contains(string.Format(LgManager.GetLgById(427), GlobaleData.GetWorkAge()), Screen);

        // Adding 5 years makes the player 20. Lacking the terms, the application is refused with
        // text 149 and no popup.
        SetAge(Self, 5);
        Do("call Game/workui/worklist/cell2 BtnClick 0");
        Assert.Contains(LgManager.GetLgById(149), Screen);
        Assert.False(IsPopBoxShow);

        MakeQualified();
        TakeAJob();
        // A promotion with no satisfaction shows text 291, and satisfaction stays 0.
        Do("call Game/workui/activitylist/cell5 BtnClick 0");
        Assert.Contains(LgManager.GetLgById(291), Screen);
        Assert.Equal(0, Self.GetWorkInfo().ManYiDu());
    }
}
