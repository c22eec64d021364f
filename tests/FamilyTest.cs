/*
 * Each test starts a new game and sets the player up through helpers and direct data changes. It
 * then clicks through the UI with command strings ("call" a method on a scene path, "type" into an
 * input field) and checks both the data and the rendered Screen text. Marry builds on
 * DateUntilLover and adds the marriage button, so marriage tests inherit its retries and its
 * 60-round cap.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>Relatives, dating, marriage, children, renaming, the family tree and adoption.</summary>
public class FamilyTest : SceneTest
{
    /// <summary>
    /// Stamina is filled to GetTiLiMax so that the first actions are not refused for lack of it.
    /// </summary>
    private void NewAdult(int age)
    {
        NewGame();
        SetAge(Self, age);
        Data.FamilyM.TiLi = GlobaleData.GetTiLiMax();
    }

    private PeopleInfo Candidate => (PeopleInfo)Game.Instance.XiangQinUI.transform.Find("list/cell0").GetComponent<ScroViewCell>().Data;

    /// <summary>Dates the first candidate until confessing works; returns the new lover.</summary>
    private PeopleInfo DateUntilLover()
    {
        Do("call Game/funcUI XiangQinClick");
        PeopleInfo candidate = Candidate;
        // Each round refills stamina and opens the first cell's popup. It presses button 1 once
        // favour reaches GetCofBiaoBaiLimit, and button 0 before that, then closes the result
        // popup; after 60 rounds the assert below fails.
        for (int i = 0; i < 60 && !Self.IsLovers(candidate.PeoPleID); i++)
        {
            Data.FamilyM.TiLi = GlobaleData.GetTiLiMax();
            bool canConfess = XiangQinUI.GetCofBiaoBaiLimit() <= candidate.GetCof(Self);
            Do("call Game/xiangqinui/list/cell0 BtnClick 0", canConfess ? "call Game/popBox BtnClick 1" : "call Game/popBox BtnClick 0", "call Game/popBox BtnClick 0");
        }
        Assert.True(Self.IsLovers(candidate.PeoPleID));
        return candidate;
    }

    private PeopleInfo Marry()
    {
        PeopleInfo lover = DateUntilLover();
        // Button 2 of the lover's popup is the one checked here to lead to marriage, through
        // SpouseID.
        Do("call Game/xiangqinui/list/cell0 BtnClick 0", "call Game/popBox BtnClick 2", "call Game/popBox BtnClick 0");
        Assert.Equal(lover.PeoPleID, Self.SpouseID);
        return lover;
    }

    [Fact]
    public void DatingACandidateLeadsToAConfessionThatWorks()
    {
        NewAdult(20);
        PeopleInfo lover = DateUntilLover();
        Assert.True(lover.IsLovers(Self.PeoPleID));
        Assert.Contains(lover.GetName() + "接受了你的表白", string.Join("\n", Data.GetReportList()));
    }

    [Fact]
    public void ConfessingBelowTheAffectionLimitIsRefused()
    {
        NewAdult(20);
        Do("call Game/funcUI XiangQinClick");
        PeopleInfo candidate = Candidate;
        candidate.AddCof(Self, -100);
        // The refusal asserted below needs the candidate's favour to end below GetCofBiaoBaiLimit
        // after these two changes.
        candidate.AddCof(Self, XiangQinUI.GetCofBiaoBaiLimit() - 1);

        Do("call Game/xiangqinui/list/cell0 BtnClick 0", "call Game/popBox BtnClick 1");

        Assert.False(Self.IsLovers(candidate.PeoPleID));
        Assert.Contains(candidate.GetName() + "拒绝了你的表白", Game.Instance.PopBox.GetCurDes());
    }

    [Fact]
    public void DatingWithTooLittleAffectionOrStaminaIsRefused()
    {
        NewAdult(20);
        Do("call Game/funcUI XiangQinClick");
        PeopleInfo candidate = Candidate;
        candidate.AddCof(Self, -100);
        Do("call Game/xiangqinui/list/cell0 BtnClick 0", "call Game/popBox BtnClick 0");
        // Text 482 with the candidate's name is the refusal for too little favour. After favour is
        // raised, zero stamina must give text 370 and leave stamina at 0.
        Assert.Contains(string.Format(LgManager.GetLgById(482), candidate.GetName()), Screen);

        candidate.AddCof(Self, 50);
        Data.FamilyM.TiLi = 0;
        Data.FamilyM.SetAddTiLiTime(Data.Day);
        Do("call Game/popBox BtnClick 0");
        Assert.Contains(LgManager.GetLgById(370), Screen);
        Assert.Equal(0, Data.FamilyM.TiLi);
    }

    [Fact]
    public void MarriageShowsTheSpouseAmongTheRelatives()
    {
        NewAdult(22);
        PeopleInfo spouse = Marry();
        Assert.Equal(1, Data.ChengJiuM.MarryCount);
        Do("call Game/xiangqinui BackClick", "call Game/funcUI GuanXiClick");
        string term = PeopleInfoEnum.GetSpouseChengHuStr(Self.Sex);
        // A relatives row renders as path/text1: name(term), where term is the spouse title for
        // the player's Sex.
        Assert.Contains(string.Format("{0}/text1: {1}({2})", CellOf("Game/guanxi/list", spouse), spouse.GetName(), term), Screen);
    }

    [Fact]
    public void IntimacyAndAPlayedQuarterBringAChildThatCanBeRenamed()
    {
        NewAdult(25);
        PeopleInfo spouse = Marry();
        // Sex true makes the player the mother, so the spouse is the father in the checks below.
        PeopleInfo mother = Self.Sex ? Self : spouse;
        for (int i = 0; i < 200 && !mother.IsHuaiYun(); i++)
        {
            Data.FamilyM.TiLi = GlobaleData.GetTiLiMax();
            Do("call Game/xiangqinui/list/cell0 BtnClick 0", "call Game/popBox BtnClick 1", "call Game/popBox BtnClick 0");
        }
        Assert.True(mother.IsHuaiYun());
        int due = mother.HuaiYunEndTime;
        Do("call Game/xiangqinui BackClick");
        // Up to five quarters are played for the birth, and the child's DateOfBirth must equal the
        // HuaiYunEndTime read earlier.
        for (int i = 0; i < 5 && Self.GetChildrenNum() == 0; i++)
        {
            PlayQuarter();
        }
        Assert.Equal(1, Self.GetChildrenNum());
        List<CellDataInfo> children = new List<CellDataInfo>();
        Self.GetChildrenList(ref children, false);
        PeopleInfo child = (PeopleInfo)children[0];
        Assert.Equal(mother.PeoPleID, child.MotherID);
        Assert.Equal((mother == Self ? spouse : Self).PeoPleID, child.FatherID);
        Assert.Equal(due, child.DateOfBirth);
        Assert.False(mother.IsHuaiYun());
        Assert.Equal(1, Data.ChengJiuM.BirthChildNum);

        Do("call Game/funcUI GuanXiClick");
        string cell = CellOf("Game/guanxi/list", child);
        // BtnClick -1 on a relatives row opens the rename input, and button 0 of inputUI confirms
        // the typed name.
        Do("call " + cell + " BtnClick -1", "type Game/inputUI/plane/inputNode/InputField 小宝", "call Game/inputUI BtnClickEvent 0");
        Assert.Equal("小宝", child.GetNamestr());
        Assert.Contains(cell + "/text1: " + child.GetName(), Screen);
        string self = CellOf("Game/guanxi/list", Self);
        // The last character of each cell path is read as its row number, which holds only for
        // rows 0 to 9. The child's row must come right after the player's.
        Assert.Equal(int.Parse(self.Substring(self.Length - 1)) + 1, int.Parse(cell.Substring(cell.Length - 1)));
    }

    [Fact]
    public void AParentIsRenamedAndKeepsTheirSurname()
    {
        NewGame();
        PeopleInfo father = Self.Father();
        int surname = father.SurnameId;
        Do("call Game/funcUI GuanXiClick");
        Do("call " + CellOf("Game/guanxi/list", father) + " BtnClick -1");
        // The rename input shows the surname apart from the name, and renaming leaves SurnameId
        // unchanged.
        Assert.Contains("Game/inputUI/surnameText: " + PeopleName.GetSurName(surname), Screen);

        Do("type Game/inputUI/plane/inputNode/InputField 大山", "call Game/inputUI BtnClickEvent 0");
        Assert.Equal("大山", father.GetNamestr());
        Assert.Equal(surname, father.SurnameId);
    }

    [Fact]
    public void TheFamilyTreeShowsEachGeneration()
    {
        NewAdult(22);
        PeopleInfo spouse = Marry();
        Do("call Game/xiangqinui BackClick", "call Game/funcUI JiaZuClick");
        string screen = Screen;
        // The first tree row pairs father and mother, split by two spaces; the player and spouse
        // form another row.
        Assert.Contains("list/cell0/text2: " + Self.Father().GetName() + "  " + Self.Mother().GetName(), screen);
        Assert.Contains(Self.GetName() + "  " + spouse.GetName(), screen);
    }

    [Fact]
    public void AChildIsAdoptedFromTheAge25()
    {
        NewAdult(20);
        Do("call Game/funcUI LingYangClick", "call Game/lingyangui/list/cell0 BtnClick 0");
        // At age 20, adoption is refused with text 497 filled with GetLingYangAge.
        Assert.Contains(string.Format(LgManager.GetLgById(497), GlobaleData.GetLingYangAge()), Screen);

        SetAge(Self, 5);
        PeopleInfo child = (PeopleInfo)Game.Instance.LingYangUI.transform.Find("list/cell0").GetComponent<ScroViewCell>().Data;
        Do("call Game/lingyangui/list/cell0 BtnClick 0", "call Game/popBox BtnClick 0");

        Assert.Equal(1, Self.GetChildrenNum());
        Assert.True(child.IsActive);
        Assert.Equal(1, Data.ChengJiuM.LingYangChildNum);
        // After adoption the child is active, counted once, and gone from the first row of the
        // adoption list.
        Assert.DoesNotContain("cell0/text1: " + child.GetName(), Screen);
    }

    [Fact]
    public void SpendingTimeWithAParentCostsStamina()
    {
        NewGame();
        int tili = Data.FamilyM.TiLi;
        Do("call Game/funcUI GuanXiClick", "call Game/guanxi/list/cell0 BtnClick 0", "call Game/popBox BtnClick 0");
        // One visit through the first relatives row costs exactly 17 stamina.
        Assert.Equal(tili - 17, Data.FamilyM.TiLi);
        Assert.StartsWith(LgManager.GetLgById(199), Game.Instance.PopBox.GetCurDes());
    }

    [Fact]
    public void ASiblingWithoutWagesRefusesALoanAndOneWithMoneyMayListen()
    {
        NewGame();
        // The sibling is born three spans of YearNum days before the player, so is older.
        PeopleInfo sibling = FamilyManager.BirthChild(Self.Father(), Self.Mother(), Self.DateOfBirth - 3 * GlobaleData.YearNum);
        string character = PeopleInfoEnum.GetChengHu(PeopleInfoEnum.GetBrotherChengHu(Self, sibling)) + " " + sibling.GetName();
        Do("call Game/funcUI GuanXiClick");
        string cell = CellOf("Game/guanxi/list", sibling);
        // Button 1 of the sibling's popup makes the request; with no wages, the answer starts with
        // text 309.
        Do("call " + cell + " BtnClick 0", "call Game/popBox BtnClick 1");
        Assert.StartsWith(string.Format(LgManager.GetLgById(309), character), Game.Instance.PopBox.GetCurDes());

        sibling.GetWorkInfo().CopyInfo(Self.Father().GetWorkInfo());
        sibling.AddMoney(100000000, BillType.BillType_othershouru);
        bool listened = false;
        // The sibling's job, money and favour are raised, and then the request is retried up to
        // ten times until the answer starts with text 308.
        for (int i = 0; i < 10 && !listened; i++)
        {
            sibling.AddCof(Self, 100);
            Do("call Game/popBox BtnClick 0", "call " + cell + " BtnClick 0", "call Game/popBox BtnClick 1");
            listened = Game.Instance.PopBox.GetCurDes().StartsWith(string.Format(LgManager.GetLgById(308), character));
        }
        Assert.True(listened);
    }

    [Fact]
    public void AChildWhoFollowsTheFatherStillCallsHimFather()
    {
        NewGame();
        PeopleInfo father = Self.Father();
        // With FollowID set to 1, the father's row must still use the ChengHuType_pade title.
        Self.FollowID = 1;
        Do("call Game/funcUI GuanXiClick");
        Assert.Contains(string.Format("{0}/text1: {1}({2})", CellOf("Game/guanxi/list", father), father.GetName(), PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_pade)), Screen);
    }

    [Fact]
    public void ADeadRelativeCannotBeVisited()
    {
        NewGame();
        Self.Father().SetDead(Data.Day);
        Do("call Game/funcUI GuanXiClick", "call Game/guanxi/list/cell0 BtnClick 0");
        // With the father dead, clicking the first row opens no popup and shows text 284 instead.
        Assert.False(IsPopBoxShow);
        Assert.Contains(LgManager.GetLgById(284), Screen);
    }
}
