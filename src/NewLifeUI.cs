/*
 * Shows the randomly made player and both parents, and lets the player reroll them. On start it
 * records the player's star sign for achievements, then begins the new game. UpdateInfo reads the
 * current player from GameDataManager each time, so it reflects the latest RandomPlayerInfo.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 投胎界面：显示随机出的自己和父母，可以重新投胎，开始后进入主界面
/// </summary>
public class NewLifeUI : MonoBehaviour, IUIManager
{
    [SerializeField] Text titleText;
    [SerializeField] Text selfText;
    [SerializeField] Text fatherText;
    [SerializeField] Text motherText;
    [SerializeField] Button randomBtn;
    [SerializeField] Button beginBtn;

    public void Init()
    {
        titleText.text = LgManager.GetLgById(454);
        randomBtn.transform.Find("Text").GetComponent<Text>().text = LgManager.GetLgById(455);
        beginBtn.transform.Find("Text").GetComponent<Text>().text = LgManager.GetLgById(456);
        Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
        UpdateInfo();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void UpdateInfo()
    {
        PeopleInfo self = Game.GameDataManager.GetSelfInfo();
        List<CellDataInfo> brothers = new List<CellDataInfo>();
        // Only the returned count is shown; the filled list is not used further here.
        int brotherNum = Game.GameDataManager.FamilyM.GetBrotherList(self, ref brothers);
        // One line per value: name, sex, star sign, place and sibling count, each prefixed by a
        // label text.
        selfText.text = string.Join("\n",
            LgManager.GetKeyValue(LgManager.GetLgById(27), self.GetName()),
            LgManager.GetKeyValue(LgManager.GetLgById(5), LgManager.GetSex(self.Sex)),
            LgManager.GetKeyValue(LgManager.GetLgById(458), PeopleInfoEnum.XingZuoName(self.GetXingZuo())),
            LgManager.GetKeyValue(LgManager.GetLgById(261), PeopleInfoEnum.PlaceName(self.PlaceType)),
            LgManager.GetKeyValue(LgManager.GetLgById(459), brotherNum.ToString()));
        // Both parents must exist, because GetParentStr reads fields of the PeopleInfo it is
        // given.
        fatherText.text = GetParentStr(self.Father());
        motherText.text = GetParentStr(self.Mother());
    }

    private static string GetParentStr(PeopleInfo info)
    {
        // Sex true selects the mother's form of address, matching PeopleInfo's convention; that
        // form becomes the first label.
        ChengHuType chengHu = info.Sex ? ChengHuType.ChengHuType_mother : ChengHuType.ChengHuType_father;
        // Deposit is a BigInteger, so it is turned into text before MoneySplit formats it.
        return string.Join("\n",
            LgManager.GetKeyValue(PeopleInfoEnum.GetChengHu(chengHu), info.GetName()),
            LgManager.GetKeyValue(LgManager.GetLgById(4), info.Age().ToString()),
            LgManager.GetKeyValue(LgManager.GetLgById(457), PeopleInfoEnum.GetXueLiType(info.XueLi)),
            LgManager.GetKeyValue(LgManager.GetLgById(83), info.GetWorkInfo().GetName()),
            LgManager.GetKeyValue(LgManager.GetLgById(268), GlobaleData.MoneySplit(info.Deposit.ToString())));
    }

    public void RandomClick()
    {
        Game.Instance.RandomPlayerInfo();
        UpdateInfo();
    }

    public void BeginClick()
    {
        Hide();
        // Counted before BeginNewGame, while the self info is still the one shown on this screen.
        Game.GameDataManager.ChengJiuM.AddXingZuoCount(Game.GameDataManager.GetSelfInfo().GetXingZuo());
        Game.Instance.BeginNewGame();
    }
}
