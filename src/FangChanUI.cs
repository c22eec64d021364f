/*
 * Lists properties from FamilyM in a ScroViewList and lets the player buy or sell one through a
 * confirmation box. Init finds the list and wires two callbacks. OnUpdateCellInfo fills each
 * cell's texts. DateCellClick stores the clicked FangChanInfo in selDateInfo and opens PopBox with
 * a buy or sell question. PopBox hands the choice to CellBoxClick, which trades selDateInfo, moves
 * money, reports and refreshes. A BuyDate of 0 marks an item as not owned throughout.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class FangChanUI : MonoBehaviour, IUIManager
{
	Text titleText = null;

	ScroViewList dateScroList = null;


	/// <summary>
	/// Set on each cell click and read back in CellBoxClick, which has no other way to know the
	/// item.
	/// </summary>
	FangChanInfo selDateInfo;



	public void Init()
	{

		this.dateScroList = transform.Find("list").GetComponent<ScroViewList>();
		this.dateScroList.InitInfo();

		this.dateScroList.onUpdateDelegate = OnUpdateCellInfo;

		this.dateScroList.onClickDelegate = DateCellClick;


		Hide();
	}

	public void Show()
	{
		gameObject.SetActive(true);
		transform.SetAsLastSibling();

		UpdateInfo(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void UpdateInfo(bool b)
	{
		List<CellDataInfo> infoList = new List<CellDataInfo>();
		
		Game.GameDataManager.FamilyM.GetFangChanList(ref infoList);
		
		// The flag is true when the panel opens and false when refreshing after a trade.
		this.dateScroList.UpdateShow(infoList, b);

	}


	void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
	{


		FangChanInfo info = (FangChanInfo)dataInfo;

		Text title = cell.transform.Find("name").GetComponent<Text>();
		Text price = cell.transform.Find("price").GetComponent<Text>();
		Text buyinfo = cell.transform.Find("buyinfo").GetComponent<Text>();

		Text des = cell.transform.Find("des").GetComponent<Text>();
		
		Transform have = cell.transform.Find("have");


		title.text = info.GetName();

		string sellPriceStr = LgManager.GetKeyValue(LgManager.GetLgById(208),  GlobaleData.MoneySplit(info.GetSellPrice()));

		string buyPriceStr = LgManager.GetKeyValue(LgManager.GetLgById(209),  GlobaleData.MoneySplit(info.BuyPrice));

		int buydate = info.BuyDate;

		string buytime = LgManager.GetKeyValue(LgManager.GetLgById(210),  LgManager.GetTimeInfo(buydate));

		string weiHuCostStr = LgManager.GetKeyValue(LgManager.GetLgById(438), GlobaleData.MoneySplit(info.GetWeiHuCost()));
		
		price.text = string.Format("{0}\n{1}", sellPriceStr, weiHuCostStr);

		// BuyDate 0 means not owned, so purchase details and the "have" marker are hidden.
		if(buydate == 0)
		{
			buyinfo.text = string.Empty;
			have.gameObject.SetActive(false);
		}
		else
		{
			buyinfo.text = string.Format("{0}\n{1}", buyPriceStr, buytime);
			have.gameObject.SetActive(true);
		}

		des.text = info.GetDes();



	}

	long GetBuyNeedCost(FangChanInfo info)
	{
		// Buying costs the sell price plus 10%, computed in float and truncated. A price of
		// 1,000,000 gives 1,100,000.
		return (long)(info.GetSellPrice() * 1.1f);
	}

	void DateCellClick(CellDataInfo dateInfo, int type)
	{
		this.selDateInfo = (FangChanInfo)dateInfo;
		// This catches null data. Data of another type would already have thrown
		// InvalidCastException at the cast.
		if(this.selDateInfo == null)
			return;

		int datebuydate = this.selDateInfo.BuyDate;

		PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);

		if(datebuydate == 0)
		{
			boxInfo.des = string.Format(LgManager.GetLgById(211), this.selDateInfo.GetName(), GlobaleData.MoneySplit(GetBuyNeedCost(this.selDateInfo)));
		
			boxInfo.title = LgManager.GetLgById(213);
		}
		else
		{

			boxInfo.des = string.Format(LgManager.GetLgById(212), this.selDateInfo.GetName(), GlobaleData.MoneySplit(this.selDateInfo.GetSellPrice()));
			boxInfo.title = LgManager.GetLgById(214);
		}


		boxInfo.btnTitle[0] = LgManager.GetLgById(10);

		boxInfo.btnTitle[1] = LgManager.GetLgById(11);
		
		boxInfo.isReport = false;
		
		// With the close button hidden, the player must answer with one of the two buttons.
		boxInfo.isShowClose = false;
		
		boxInfo.onClickEvent = this.CellBoxClick;
		
		Game.Instance.PopBox.Show(boxInfo, 0);
		
	}
	

	public int CellBoxClick(int type)
	{
		
		if(type == 0)
		{
			
			int datebuydate = this.selDateInfo.BuyDate;

			FamilyManager familyinfo = Game.GameDataManager.FamilyM;
			
			PeopleInfo peopleInfo = Game.GameDataManager.FamilyM.SelfInfo;

			if(datebuydate == 0){

				long cost = GetBuyNeedCost(this.selDateInfo);

				bool canbuy = familyinfo.SelfDespotIsEnough(cost, true);

				// On a shortage nothing is bought, and 1 is returned instead of 0.
				if(canbuy == false)
				{
					return 1;
				}

				// Money is taken only after BuyFangChan succeeds, so a failed purchase leaves the
				// deposit unchanged.
				bool ret = familyinfo.BuyFangChan(this.selDateInfo);
			
				if(ret)
				{
					familyinfo.AddSelfMoney(-cost, BillType.BillType_dailylife);

					string reportstr = string.Format(LgManager.GetLgById(439), this.selDateInfo.GetName());
					
					Game.Instance.LogTextUI.Show(reportstr, LogType.LogType_good);
					
					Game.GameDataManager.AddReport(reportstr, 0);
					
				}

			}
			else {
				
				bool ret = familyinfo.SellFangChan(this.selDateInfo);
				
				if(ret)
				{
					// A sale credits GetSellPrice without the 10% markup paid on purchase.
					familyinfo.AddSelfMoney(this.selDateInfo.GetSellPrice(), BillType.BillType_dailylife);

					string reportstr = string.Format(LgManager.GetLgById(440), this.selDateInfo.GetName());
					
					Game.Instance.LogTextUI.Show(reportstr, LogType.LogType_good);
					
					Game.GameDataManager.AddReport(reportstr, 0);
					
				}
				
			}
			
			// The list is refreshed whether or not the trade succeeded.
			UpdateInfo(false);


			return 0;
		}

		return 0;
	}


	public void BackClick()
	{
		Game.Instance.UpdateInfo();
		Hide();
	}

}
