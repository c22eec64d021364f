/*
 * Shows the family's stamina (TiLi) against its maximum, spends it on request, and offers a refill
 * earned by watching an ad. TiLiIsEngouth deducts a cost or, on a shortage, can open the refill
 * offer. The refill runs through three steps. AddTiliClick opens a PopBox, AddTiLiBoxClick plays
 * an ad, and AddTiLiPlayAdsCallBack records the day and adds stamina.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class FlyUI : MonoBehaviour, IUIManager
{
	[SerializeField]
	Text litiText = null;

	[SerializeField]
	GameObject addnode = null;

	[SerializeField]
	GameObject peonode = null;




	public void Init()
	{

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

	public void UpdateInfo()
	{
		FamilyManager familyinfo = Game.GameDataManager.FamilyM;

		int max = GlobaleData.GetTiLiMax();

		string tili = string.Format("{0}/{1}", familyinfo.TiLi, max);
		
		this.litiText.text = LgManager.GetKeyValue(LgManager.GetLgById(28), tili);

		bool istime = familyinfo.IsCanAddTiLi();

		// The refill entry is shown only while a refill is allowed this game month.
		this.peonode.SetActive(istime);

	}

	public bool TiLiIsEngouth(int costtili, bool istips)
	{
		if(costtili == 0)
			return true;

		FamilyManager familyinfo = Game.GameDataManager.FamilyM;

		// The sign is dropped, so a cost of -30 or 30 both spend 30.
		costtili = Mathf.Abs(costtili);
		
		// On a shortage nothing is deducted. With istips set, the player is offered the monthly
		// refill if it is still available, or told it is not.
		if(familyinfo.TiLi < costtili){

			if(istips == true)
			{
				bool istime = familyinfo.IsCanAddTiLi();

				if(istime){

					AddTiliClick(1);
				}
				else{

					Game.Instance.LogTextUI.Show(LgManager.GetLgById(370), LogType.LogType_error);
				}
			}

			UpdateInfo();

			return false;
			
		}
		
		// Reached only when TiLi is at least costtili, so the result is not below 0.
		familyinfo.TiLi -= costtili;

		UpdateInfo();
		
		return true;
	}

	public void AddTiliClick(int type)
	{
	

		FamilyManager familyinfo = Game.GameDataManager.FamilyM;
		
		bool istime = familyinfo.IsCanAddTiLi();
		
		if(istime == false){
			
			Game.Instance.LogTextUI.Show(LgManager.GetLgById(371), LogType.LogType_error);
			
			return;
		}

		PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);

		boxInfo.des = string.Format(LgManager.GetLgById(88));

		// type 1 is the call from TiLiIsEngouth's shortage path, which uses text id 238 instead of
		// 88.
		if(type == 1)
		{
			boxInfo.des = string.Format(LgManager.GetLgById(238));
		}

		boxInfo.title = string.Empty;

		boxInfo.btnTitle[0] = LgManager.GetLgById(10);
		
		boxInfo.isReport = false;
		
		boxInfo.isShowClose = true;
		
		boxInfo.onClickEvent = this.AddTiLiBoxClick;
		
		Game.Instance.PopBox.Show(boxInfo, 0);

	}

	int AddTiLiBoxClick(int type)
	{
		// -1 ends without an ad; any other value plays one and returns 1.
		if(type == -1)
		{
			return 0;
		}
		else
		{ 
			PalyAdsInfo palyinfo;
			
			palyinfo = new PalyAdsInfo();

			palyinfo.palyAdsCallBack = AddTiLiPlayAdsCallBack;
			
			AdsManager.Instance.PlayAds(palyinfo);
			
			return 1;
		}
	}

	void AddTiLiPlayAdsCallBack(PalyAdsInfo info)
	{
		Game.Instance.PopBox.Hide();
		
		FamilyManager familyinfo = Game.GameDataManager.FamilyM;

		// Stores Game.GameDataManager.Day as the refill time before adding stamina.
		familyinfo.SetAddTiLiTime(Game.GameDataManager.Day);
		
		int addTili = UnityEngine.Random.Range(50, 85);
		
		// Range(0, 100) gives 0 to 99, so this bonus hits 10 values in 100. The base of 50 to 84
		// plus the 20 bonus gives 50 to 104 in total.
		if(UnityEngine.Random.Range(0, 100) < 10)
		{
			addTili += 20;
		}
		
		familyinfo.TiLi += addTili;

		Game.Instance.LogTextUI.Show(string.Format("{0} +{1}",LgManager.GetLgById(28), addTili), LogType.LogType_good);
		
		UpdateInfo();
	}

	
}
