/*
 * Builds a read-only summary of the player's own character after death and shows it in a panel
 * above its siblings. Show activates the panel and calls UpdateInfo. UpdateInfo reads the self
 * PeopleInfo from Game.GameDataManager and fills two Text fields: a title, and a long description
 * made of four blocks separated by blank lines (personal data, life history, family and money, and
 * a closing remark). Init and BackClick only hide the panel.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class DeathUI : MonoBehaviour, IUIManager
{
    [SerializeField]
    Text titleText = null;

    [SerializeField]
    Text desText = null;

    public void Init()
	{
		Hide();
	}

	public void Show()
	{
		gameObject.SetActive(true);
		// SetAsLastSibling moves the panel to the end of its parent's child list, so in a Unity UI
		// canvas it draws over the other panels.
		transform.SetAsLastSibling();

		UpdateInfo();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void UpdateInfo()
	{
		PeopleInfo peopleInfo = Game.GameDataManager.GetSelfInfo();

		titleText.text = string.Format(LgManager.GetLgById(271), peopleInfo.GetName());

		string nameStr = LgManager.GetKeyValue(LgManager.GetLgById(27), peopleInfo.GetName());

		string sexStr = LgManager.GetKeyValue(LgManager.GetLgById(5), LgManager.GetSex(peopleInfo.Sex));

        string ageStr = LgManager.GetKeyValue(LgManager.GetLgById(4), peopleInfo.Age().ToString());

		string birStr = LgManager.GetKeyValue(LgManager.GetLgById(259), LgManager.GetTimeInfo(peopleInfo.DateOfBirth));

		string deadStr = LgManager.GetKeyValue(LgManager.GetLgById(260), LgManager.GetTimeInfo(peopleInfo.DateOfDead));

		string placeStr = LgManager.GetKeyValue(LgManager.GetLgById(261), PeopleInfoEnum.PlaceName(peopleInfo.PlaceType));


		// The data block is the heading from text id 270, followed by one labelled line each for
		// name, sex, age, birth, death and place.
		string desStrData = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n{6}"
		                                , LgManager.GetLgById(270), nameStr, sexStr, ageStr, birStr, deadStr, placeStr);


		string desbirStr = string.Format(LgManager.GetLgById(263), peopleInfo.GetName(), LgManager.GetTimeInfo(peopleInfo.DateOfBirth), PeopleInfoEnum.PlaceName(peopleInfo.PlaceType));


		List<RecordInfo> recordList = new List<RecordInfo>();

		string recordStr = string.Empty;

		peopleInfo.GetRecordInfo(ref recordList);

		// A newline goes only between records, so records A and B give "A\nB" with no trailing
		// break. An empty list leaves recordStr empty, and the history block then shows a blank
		// line between birth and death.
		for(int i = 0; i < recordList.Count; ++ i)
		{
			RecordInfo info = recordList[i];

			recordStr = string.Format("{0}{1}", recordStr, info.GetString());

			if(i != recordList.Count - 1)
			{
				recordStr += "\n";
			}
		}

		string desdeadStr = string.Format(LgManager.GetLgById(265), LgManager.GetTimeInfo(peopleInfo.DateOfDead), peopleInfo.Age());

		string historyStr = string.Format("{0}\n{1}\n{2}\n{3}", LgManager.GetLgById(262), desbirStr, recordStr, desdeadStr);

		//妻子，子女，存款

		string spouseStr = string.Format(LgManager.GetLgById(267), PeopleInfoEnum.GetChengHu(PeopleInfoEnum.GetSpouseChengHu(peopleInfo.Sex)));

		string spouseNumStr = LgManager.GetKeyValue(spouseStr, peopleInfo.GetSpouseNum().ToString());


		string loverStr = string.Format(LgManager.GetLgById(267), LgManager.GetLoverChengHu(peopleInfo.Sex));

		string loverNumStr = LgManager.GetKeyValue(loverStr, peopleInfo.TotalLoverNum.ToString());

		string childStr = string.Format(LgManager.GetLgById(267), PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_zilv));

		string childNumStr = LgManager.GetKeyValue(childStr, peopleInfo.TotalChildNum.ToString());


		string moneyStr = LgManager.GetKeyValue(LgManager.GetLgById(268), GlobaleData.MoneySplit(peopleInfo.Deposit.ToString()));

		string legacyStr = LgManager.GetKeyValue(LgManager.GetLgById(269), GlobaleData.MoneySplit(peopleInfo.Deposit.ToString()));


		string familyStr = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}", LgManager.GetLgById(266), spouseNumStr, loverNumStr, childNumStr, moneyStr, legacyStr);

		// The seed adds seven of the person's fields. In C#'s default unchecked context an int
		// overflow wraps around instead of throwing.
		int intseed = peopleInfo.DateOfBirth + peopleInfo.DateOfDead + peopleInfo.PeoPleID + peopleInfo.SpouseID + peopleInfo.SurnameId + peopleInfo.TotalChildNum + peopleInfo.TotalLoverNum;

		// Seeding from the person's own data makes later UnityEngine.Random draws repeat for the
		// same seed. If RandomLifeDes draws from it, the same life gets the same remark each time
		// the panel opens.
		UnityEngine.Random.InitState(intseed);

		//评语
		string desStr = LgManager.RandomLifeDes();

		// The remark is built before GlobaleData.ResetRandSeed is called.
		string desDesStr = string.Format("{0}\n{1}", LgManager.GetLgById(275), desStr);

		GlobaleData.ResetRandSeed();

		string desAll = string.Format("{0}\n\n{1}\n\n{2}\n\n{3}", desStrData, historyStr, familyStr, desDesStr);

		desText.text = desAll;

	}

	public void BackClick()
	{
		Hide();
	}

}
