/*
 * Shows the player's family as a scrolling list and runs the actions offered for each relative.
 * UpdateInfo gathers parents, spouse, self, children and siblings into the list. It also records
 * the parent and spouse ids that GetChengHuType later uses to classify each row, so it has to run
 * before cells are drawn. A cell click goes to DateCellClick, which stores the person in
 * selDateInfo and opens a popup. The popup's callback, DateBoxClick or FuQiBoxClick, applies
 * money, RandomPeoAttr and RandomHaoGanDu changes, then shows a result box whose CellBoxClick
 * refreshes the list. Renaming opens InputUI and comes back through EidtCallBack.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Numerics;

public class GuanXiUI : MonoBehaviour,IUIManager 
{
	private Text titleText;

	private ScroViewList dateScroList;
	/// <summary>
	/// Last clicked person, set in DateCellClick. Every popup callback below reads it, so it has to
	/// stay the person whose popup is open.
	/// </summary>
	private PeopleInfo selDateInfo;

	/// <summary>
	/// Filled once in Init from text 255, formatted with GlobaleData.GetAdultAge().
	/// </summary>
	[SerializeField]
	private Text destext;

	public GuanXiUI()
	{
	}

	public void Init()
	{
		// Drawing a row calls OnUpdateCellInfo and clicking one calls DateCellClick. InitInfo runs
		// before the delegates are assigned.
		dateScroList = transform.Find("list").GetComponent<ScroViewList>();
		dateScroList.InitInfo();
		dateScroList.onUpdateDelegate = OnUpdateCellInfo;
		dateScroList.onClickDelegate = DateCellClick;
		destext.text = string.Format(LgManager.GetLgById(255),GlobaleData.GetAdultAge());
		Hide();
	}
	
	//进来
	public void Show() 
	{
		this.gameObject.SetActive(true);
		// The last sibling draws above the other UI siblings, so the panel covers them.
		this.transform.SetAsLastSibling();

		UpdateInfo(true);
		// Paired with IsShowFlyUI(false) in BackClick.
		Game.Instance.IsShowFlyUI(true);
	}
	
	//退出
	public void Hide() 
	{
		this.gameObject.SetActive(false);
	}

	private void UpdateInfo(bool b)
	{
		FamilyManager fm = Game.GameDataManager.FamilyM;
		PeopleInfo selfInfo = Game.GameDataManager.GetSelfInfo();
		// The order rows are added fixes the display order: parents, spouse, self, children, then
		// siblings.
		List<CellDataInfo> beforeList = new List<CellDataInfo>();
		
		// Cleared before every rebuild, so a parent missing now leaves 0 here and stops matching
		// in GetChengHuType.
		tempfatherid = 0;
		tempmotherid = 0;
		
		List<PeopleInfo> parentsList;
		parentsList = new List<PeopleInfo>();
		FamilyManager.GetParentsList(ref parentsList, selfInfo, false);
		for(int i = 0; i < parentsList.Count; ++i)
		{
			PeopleInfo p = parentsList[i];
			// A true Sex is taken as the mother, the same reading DateCellClick uses when it picks
			// ChengHuType_mother.
			if(p.Sex)
			{
				tempmotherid = p.PeoPleID;
			}
			else
			{
				tempfatherid = p.PeoPleID;
			}
			beforeList.Add(p);
		}
		

		//3.配偶
		PeopleInfo spouce = selfInfo.Spouse();
		if( spouce != null)
		{
			beforeList.Add(spouce);
			spouceid = spouce.PeoPleID;
		}
		
		//4.自己
		beforeList.Add(selfInfo);
		
		//5.儿女
		selfInfo.GetChildrenList(ref beforeList, false);
		
		//6.兄弟姐妹
		if(0 < parentsList.Count)
			fm.GetBrotherList(selfInfo, ref beforeList);
		
		List<CellDataInfo> afterList = new List<CellDataInfo>();
		// Drops any null entries before display. Casting a null CellDataInfo to PeopleInfo yields
		// null, so the cast itself does not throw.
		for(int i = 0; i < beforeList.Count; ++i)
		{
			PeopleInfo info = (PeopleInfo)beforeList[i];
			if(info != null) 
			{
				afterList.Add(info);
			}
		}
		
		// b is true only when called from Show and false for every refresh after a popup.
		dateScroList.UpdateShow(afterList, b);
	}



	/// <summary>
	/// Written by UpdateInfo and read by GetChengHuType to spot parents and the spouse.
	/// </summary>
	private int tempfatherid;
	private int tempmotherid;
	private int spouceid;

	//0:父母 -1：自己 1:夫妻 2：子女 3：兄弟姐妹
	private int GetPeoType(PeopleInfo info)
	{
		// Any ChengHuType not listed below yields 0, the parent group.
		ChengHuType ct = GetChengHuType(info);
		if(ct == ChengHuType.ChengHuType_zilv || ct == ChengHuType.ChengHuType_sizilv)
		{
			return 2;
		}
		else if(ct == ChengHuType.ChengHuType_zhangfu || ct == ChengHuType.ChengHuType_qizi)
		{
			return 1;
		}
		else if(ct == ChengHuType.ChengHuType_self)
		{
			return -1;
		}
		else if(ct == ChengHuType.ChengHuType_gege || ct == ChengHuType.ChengHuType_jiejie || ct == ChengHuType.ChengHuType_didi || ct == ChengHuType.ChengHuType_meimei)
		{
			return 3;
		}

		return 0;
	}

	private ChengHuType GetChengHuType(PeopleInfo info)
	{
		FamilyManager fm = Game.GameDataManager.FamilyM;
		PeopleInfo selfInfo = Game.GameDataManager.GetSelfInfo();
		List<PeopleInfo> parentsList;
		parentsList = new List<PeopleInfo>();
		// Rebuilt on every call, so the sibling test below uses the current parents.
		FamilyManager.GetParentsList(ref parentsList, selfInfo, false);
		int parnetsCount = parentsList.Count;

		int peoid = info.PeoPleID;
		// The order matters: parent, spouse and self ids are checked before the sibling test.
		if(peoid == tempfatherid || peoid == tempmotherid)
		{
			ChengHuType chengHu;
			chengHu = PeopleInfoEnum.GetParentsChengHu(selfInfo, info);
			return chengHu;
		}
		else if(peoid == spouceid)
		{
			return PeopleInfoEnum.GetSpouseChengHu(selfInfo.Sex);
		}
		else if(peoid == selfInfo.PeoPleID)
		{
			return ChengHuType.ChengHuType_self;
		}
		else if(0 < parnetsCount)
		{
			// Someone counts as a sibling only by having the first listed parent as their father
			// or mother.
			if(info.FatherID == parentsList[0].PeoPleID || info.MotherID == parentsList[0].PeoPleID)
			{
				return PeopleInfoEnum.GetBrotherChengHu(selfInfo, info);
			}
		}

		// Everyone left, including the player's own children, is treated as a child:
		// ChengHuType_sizilv when IsSiShengZi is true, otherwise ChengHuType_zilv.
		if(info.IsSiShengZi())
		{
			return ChengHuType.ChengHuType_sizilv;
		}

		return ChengHuType.ChengHuType_zilv;
	}

	private string GetChengHu(PeopleInfo info)
	{
		return PeopleInfoEnum.GetChengHu(GetChengHuType(info));
	}

	private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
	{
		PeopleInfo info = (PeopleInfo)dataInfo;
		ChengHuType chengHu = GetChengHuType(info);
		// The shared cell fill runs first. If it also writes text1, the title set next replaces
		// it.
		XiangQinUI.OnPeopleUpdateCell(cell,dataInfo, 1, (int)chengHu);

		Text titleText = cell.transform.Find("text1").GetComponent<Text>();
		// For example, name A with kin term B shows as "A(B)".
		titleText.text = string.Format("{0}({1})",info.GetName(), GetChengHu(info));
	}

	//夫妻
	private int FuQiBoxClick(int type)
	{
		// -1 returns 0 with no other effect, and every other type returns 1.
		if(type == -1)
			return 0;

		if(type == 0)
		{
			// When TiLiIsEngouth fails for GetPeiBanLili(), nothing changes and no result box
			// appears.
			if(!Game.Instance.TiLiIsEngouth(GetPeiBanLili(),true))
				return 1;
			
			PeopleInfo selfInfo = Game.GameDataManager.GetSelfInfo();
			int[] ids = {221,222,223};

			
			// Random.Range with int bounds excludes the top, so n is 0, 1 or 2 and picks one of
			// the three texts.
			int n = UnityEngine.Random.Range(0,ids.Length);
			PopBoxInfo box = new PopBoxInfo(string.Empty);
			box.des = LgManager.GetLgById(ids[n]);
			box.title = string.Empty;
			box.btnTitle[0] = LgManager.GetLgById(10);
			box.isReport = false;
			box.isShowClose = false;

			string cofChange = FamilyManager.RandomHaoGanDu(selDateInfo, selfInfo, 1, 20f);
			box.des += cofChange;
			
			box.onClickEvent = CellBoxClick;
			Game.Instance.PopBox.Show(box, 0);
		}

		return 1;
	}

	private int PeoFuncBoxClick0(int type)
	{
		UpdateInfo(false);
		return 0;
	}

	private string oldName = string.Empty;
	private int EidtCallBack(int type, string inpoutStr)
	{
		// InputUI passes 0 after PlayAds_EditName has written the new name and 1 when nothing
		// changed, so only 0 adds a report. By then GetName() returns the new name, while oldName
		// was saved in DateCellClick. Returning 0 lets InputUI.FinishEditName hide the dialog.
		if(type == 0)
		{
			string newName = selDateInfo.GetName();
			string logText = string.Format(LgManager.GetLgById(319),oldName, newName);
			Game.GameDataManager.AddReport(logText, 0);
			Game.Instance.LogTextUI.Show(LgManager.GetLgById(320), LogType.LogType_good);

			PeoFuncBoxClick0(0);

		}
		return 0;
	}

	/// <summary>
	/// The same value gates TiLiIsEngouth in both popup callbacks and is formatted into each
	/// DateCellClick description as perBanLi.
	/// </summary>
	private int GetPeiBanLili()
	{
		return 17;
	}

	private void DateCellClick( CellDataInfo dateInfo, int type)
	{
		selDateInfo = (PeopleInfo)dateInfo;

		// A null cell, a false IsCanClick and a dead person each stop here before any popup.
		if(selDateInfo == null)
		{
			return;
		}

		FamilyManager fm = Game.GameDataManager.FamilyM;
		PeopleInfo selfInfo = Game.GameDataManager.GetSelfInfo();
		if(!fm.IsCanClick(true))
		{
			return ;
		}
		
		if(selDateInfo.IsDead())
		{
			Game.Instance.LogTextUI.Show(LgManager.GetLgById(284), LogType.LogType_error);
			return ;
		}

		PeopleInfo selfinfo = Game.GameDataManager.GetSelfInfo();

		// -1 opens the rename dialog instead of a popup. clickEvent is assigned after InputUI.Show
		// because Show resets it to null.
		if(type == -1)
		{
			oldName = selDateInfo.GetName();
			Game.Instance.InputUI.Show(selDateInfo, selDateInfo.Father(), selDateInfo.Mother());
			Game.Instance.InputUI.clickEvent = new InputInfoBoxDelegate(EidtCallBack);
			return;
		}
		
		int t = GetPeoType(selDateInfo);

		PopBoxInfo box = new PopBoxInfo(string.Empty);

		int perBanLi = GetPeiBanLili();

		// Clicking yourself only shows log text 288.
		if(t == -1)
		{
			Game.Instance.LogTextUI.Show(LgManager.GetLgById(288) , LogType.LogType_good);
			return;
		}
		if(t == 0)
		{
			string chengHu = selDateInfo.Sex ? PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_mother) :PeopleInfoEnum.GetChengHu(ChengHuType.ChengHuType_father);
			box.des = string.Format(LgManager.GetLgById(189), chengHu, perBanLi);
			box.title = LgManager.GetLgById(191);
			box.btnTitle[0] = LgManager.GetLgById(193);
			box.btnTitle[1] = LgManager.GetLgById(194);
			// The third option appears only while the player is under 10. DateBoxClick sends it to
			// the chance-based payment from the parent.
			if(selfinfo.Age() < 10)
			{
				box.btnTitle[2] = LgManager.GetLgById(247);
			}
			box.onClickEvent = DateBoxClick;
		}
		else if(t == 1)
		{
			//夫妻
			string chengHu = GetChengHu(selDateInfo);
			box.des = string.Format(LgManager.GetLgById(220), chengHu, perBanLi);
			box.title = LgManager.GetLgById(447);
			box.btnTitle[0] = LgManager.GetLgById(193);
			box.onClickEvent = FuQiBoxClick;
		}
		else if(t == 2)
		{
			box.des = string.Format(LgManager.GetLgById(190), selDateInfo.GetName(), perBanLi);
			box.title = LgManager.GetLgById(192);
			box.btnTitle[0] = LgManager.GetLgById(195);
			box.btnTitle[1] = LgManager.GetLgById(196);
			// The third option appears only while the child's XueLi is below XueLi_daxue. It leads
			// to the school branch in DateBoxClick.
			if((int)selDateInfo.XueLi < (int)XueLiType.XueLi_daxue)
			{
				box.btnTitle[2] = LgManager.GetLgById(241);
			}
			box.onClickEvent = DateBoxClick;

		}
		else if(t == 3)
		{
			//兄弟姐妹
			string chengHu = GetChengHu(selDateInfo) + " " + selDateInfo.GetName();
			box.des = string.Format(LgManager.GetLgById(302), chengHu, perBanLi);
			box.title = string.Empty;
			box.btnTitle[0] = LgManager.GetLgById(303);
			box.btnTitle[1] = LgManager.GetLgById(304);
			box.onClickEvent = DateBoxClick;
		}
		
		box.isReport = false;
		box.isShowClose = true;
		Game.Instance.PopBox.Show(box, 0);
	}
	
	private int DateBoxClick(int type)
	{
		// Type 0 is checked against GetPeiBanLili() for every relative group before anything
		// changes. On failure, 1 is returned and no box is shown.
		if(type == -1)
			return 0;

		if(type == 0)
		{
			if(!Game.Instance.TiLiIsEngouth(GetPeiBanLili(),true))
				return 1;
		}

		FamilyManager fm = Game.GameDataManager.FamilyM;
		PeopleInfo selfInfo = Game.GameDataManager.GetSelfInfo();

		PopBoxInfo box = new PopBoxInfo(string.Empty);
		string chengHu = GetChengHu(selDateInfo);
		int t = GetPeoType(selDateInfo);
		if(t == 0)
		{
			string character =chengHu;
			//父母
			if(type == 0)
			{
				box.des = string.Format(LgManager.GetLgById(199));
				string attrChange = FamilyManager.RandomPeoAttr(selfInfo, 1, 10);
				string cofChange = FamilyManager.RandomHaoGanDu(selDateInfo, selfInfo, 1, 20f);
				box.des += attrChange + cofChange;
			}
			else if(type == 1)
			{
				// Without wages the amount is 1000 to 1999 plus age times 50, for example 1000 to
				// 1999 plus 1000 at age 20. With wages of 10000 it is 1000 to 3000.
				long wages = selfInfo.GetWages();
				long helpMoney = 0;

				if(wages == 0)
				{
					helpMoney = UnityEngine.Random.Range(1000, 2000)+ selfInfo.Age()*50;
				}
				else
				{
					helpMoney = (long)(wages*UnityEngine.Random.Range(0.1f, 0.3f));
				}

				BigInteger dipoist = selfInfo.Deposit;
				// When Deposit is below the amount, no money moves and text 301 is shown instead.
				if(dipoist < helpMoney)
				{
					box.des = string.Format(LgManager.GetLgById(301));
				}
				else
				{
					string acceptText = string.Format(LgManager.GetLgById(198), character, GlobaleData.MoneySplit(helpMoney));
					box.des = string.Format("{0}\n{1}",LgManager.GetLgById(197),acceptText);
					fm.AddSelfMoney(-helpMoney, BillType.BillType_dailylife);
					selDateInfo.AddMoney(helpMoney, BillType.BillType_dailylife);

					string attrChange = FamilyManager.RandomPeoAttr(selfInfo, 1, 20);
					string cofChange = FamilyManager.RandomHaoGanDu(selDateInfo, selfInfo, 1, 50f);
					box.des +=attrChange + cofChange;
				}
			}
			else
			{
				if(!Game.Instance.TiLiIsEngouth(GetPeiBanLili(),true))
					return 1;
				
				// For example, a father with GetCof 70 gives 50 + 70 - 50 = 70. The value is
				// capped at 90 with no lower bound, so anything at or below 0 never passes the
				// roll.
				int baseChance = selDateInfo.Sex ? 40 : 50;
				int cof = selDateInfo.GetCof(selfInfo);
				baseChance += cof - 50;
				baseChance = Mathf.Min(90,baseChance);
				long wages = selDateInfo.GetWages();
				// The wages are divided as integers before the float conversion. Wages of 15000
				// give a range of 100 to 150, and wages under 150 give 0.
				long offerMoney = (long)Random.Range((float)(wages/150), (float)(wages/100));
				
				// A zero offer forces a 10 percent chance and an amount from 1 to 9.
				if(offerMoney == 0)
				{
					baseChance = 10;
					offerMoney = Random.Range(1, 10);
				}
				
				// Random.Range(0,100) yields 0 to 99, so a chance of 70 succeeds on 70 of the 100
				// values.
				if(Random.Range(0,100) < baseChance)
				{
					box.des = string.Format(LgManager.GetLgById(248), character, GlobaleData.MoneySplit(offerMoney));						
					selDateInfo.AddMoney(-offerMoney, BillType.BillType_dailylife);
					selfInfo.AddMoney(offerMoney, BillType.BillType_dailylife);

					string attrChange = FamilyManager.RandomPeoAttr(selfInfo, 1, 5);
					box.des += attrChange;
				}
				else
				{
					box.des = string.Format(LgManager.GetLgById(249), character);
					string attrChange = FamilyManager.RandomPeoAttr(selfInfo, -1, 80);
					string cofChange = FamilyManager.RandomHaoGanDu(selDateInfo, selfInfo, -1, 50f);
					box.des +=attrChange + cofChange;
				}
				
			}			
		}
		else if(t == 2)
		{
			if(type == 0)
			{
				box.des = string.Format(LgManager.GetLgById(201));
				float qs = selDateInfo.GetPeoAttr(PeoAttr.PeoAttr_qs);
				float zs = selDateInfo.GetPeoAttr(PeoAttr.PeoAttr_zs);
				float yz = selDateInfo.GetPeoAttr(PeoAttr.PeoAttr_yz);
				
				float lx = selDateInfo.GetPeoAttr(PeoAttr.PeoAttr_lx);
				float jk = selDateInfo.GetPeoAttr(PeoAttr.PeoAttr_jk);
				float ms = selDateInfo.GetPeoAttr(PeoAttr.PeoAttr_ms);
				float xq = selDateInfo.GetPeoAttr(PeoAttr.PeoAttr_xq);
				
				List<PeoAttr> lowList = new List<PeoAttr>();
				
				// Counts each PeoAttr from PeoAttr_qs through PeoAttr_xq whose value is below 100.
				for(PeoAttr pt = PeoAttr.PeoAttr_qs; pt <= PeoAttr.PeoAttr_xq; ++pt)
				{
					float addValue = selDateInfo.GetPeoAttr(pt);
					if(addValue < 100)
					{
						lowList.Add(pt);
					}
				}
				
				// More than 3 low attributes give 15, 1 to 3 give 6, and none give 1. The result
				// is then capped by 20 minus age, with a floor of 1. For example, age 16 with 5
				// low gives min(15, 4) = 4, and age 25 gives 1.
				int dig = 15;
				if(lowList.Count <= 3)
				{
					dig = 6;
				}
				if(lowList.Count == 0)
				{
					dig = 1;
				}
				dig = Mathf.Min(dig,20 - selDateInfo.Age());
				dig = Mathf.Max(dig, 1);

				string attrChange = FamilyManager.RandomPeoAttr(selDateInfo, 1, dig, null, 1);
				string cofChange = FamilyManager.RandomHaoGanDu(selDateInfo, selfInfo, 1, 20f);
				box.des +=attrChange + cofChange;

			}
			else if(type == 1)
			{
				//要钱
				long wages = selfInfo.GetWages();
				long helpMoney = 0;
				if(wages == 0)
				{
					// Without wages the amount is 100 to 499 plus the child's age times 20.
					// Otherwise it is 5 to 10 percent of the player's wages.
					helpMoney = UnityEngine.Random.Range(100, 500) + selDateInfo.Age()*20;
				}
				else
				{
					helpMoney = (long)(wages*UnityEngine.Random.Range(0.05f, 0.1f));
				}
				
				BigInteger dipoist = selfInfo.Deposit;
				if(dipoist < helpMoney)
				{
					box.des = string.Format(LgManager.GetLgById(307));
				}
				else
				{
					// After the transfer, the child gets the same attribute step as type 0 above.
					fm.AddSelfMoney(-helpMoney, BillType.BillType_dailylife);
					selDateInfo.AddMoney(helpMoney, BillType.BillType_dailylife);
					box.des = string.Format(LgManager.GetLgById(200), selDateInfo.GetName(), GlobaleData.MoneySplit(helpMoney));

					float qs = selDateInfo.GetPeoAttr(PeoAttr.PeoAttr_qs);
					float zs = selDateInfo.GetPeoAttr(PeoAttr.PeoAttr_zs);
					float yz = selDateInfo.GetPeoAttr(PeoAttr.PeoAttr_yz);
					
					float lx = selDateInfo.GetPeoAttr(PeoAttr.PeoAttr_lx);
					float jk = selDateInfo.GetPeoAttr(PeoAttr.PeoAttr_jk);
					float ms = selDateInfo.GetPeoAttr(PeoAttr.PeoAttr_ms);
					float xq = selDateInfo.GetPeoAttr(PeoAttr.PeoAttr_xq);
					
					List<PeoAttr> lowList = new List<PeoAttr>();
					
					for(PeoAttr pt = PeoAttr.PeoAttr_qs; pt <= PeoAttr.PeoAttr_xq; ++pt)
					{
						float addValue = selDateInfo.GetPeoAttr(pt);
						if(addValue < 100)
						{
							lowList.Add(pt);
						}
					}
					
					int dig = 15;
					if(lowList.Count <= 3)
					{
						dig = 6;
					}
					if(lowList.Count == 0)
					{
						dig = 1;
					}
					dig = Mathf.Min(dig,20 - selDateInfo.Age());
					dig = Mathf.Max(dig, 1);

					string attrChange = FamilyManager.RandomPeoAttr(selDateInfo, 1, dig, null, 1);
					string cofChange = FamilyManager.RandomHaoGanDu(selDateInfo, selfInfo, 1, 20f);
					box.des +=attrChange + cofChange;

					
				}
				
				
				
			}
			else
			{
				SchoolInfo sc = selDateInfo.GetSchoolInfo();
				// A child not yet in school either gets an age error or opens SchoolUI. Both paths
				// return early without a result box.
				if(sc.SchoolType == SchoolType.School_null)
				{
					//还么有上学
					int agehuan = selDateInfo.Age();
					int agelimit = GlobaleData.GotoSchoolAgeLimit();
					if(agehuan < agelimit)
					{
						string textstr = string.Format(LgManager.GetLgById(243), agelimit);
						Game.Instance.LogTextUI.Show(textstr, LogType.LogType_error);
						return 1;
					}else{
						// The list refreshes only if SchoolUI later calls ChildSelSchool with a
						// type other than -1.
						Game.Instance.SchoolUI.Show(selDateInfo);
						Game.Instance.SchoolUI.onCloseEvent = ChildSelSchool;
						return 0;
					}
				}
				else
				{
					string time = LgManager.GetTimeInfo(sc.GetEndDay());
					box.des = string.Format(LgManager.GetLgById(242), selDateInfo.GetName(),sc.GetName(), time);
				}
			}
		}
		else if(t == 3)
		{
			//兄弟姐妹
			string character = chengHu + " " + selDateInfo.GetName();
			if(type == 0)
			{
				// Values 0 to 79 take the first outcome, so it has an 80 percent chance.
				int cha = Random.Range(0,100);
				if(cha < 80)
				{
					box.des = string.Format(LgManager.GetLgById(305), character);
					string attrChange = FamilyManager.RandomPeoAttr(selfInfo, 1, 30);
					string cofChange = FamilyManager.RandomHaoGanDu(selDateInfo, selfInfo, 1, 30f);
					box.des += attrChange + cofChange;
				}
				else
				{
					box.des = string.Format(LgManager.GetLgById(306),character);
					string attrChange = FamilyManager.RandomPeoAttr(selfInfo, -1, 30);
					string cofChange = FamilyManager.RandomHaoGanDu(selDateInfo, selfInfo, -1, 40f);
					box.des +=attrChange + cofChange;
				}
			}
			else
			{
				//借钱
				long wages = selDateInfo.GetWages();
				long helpMoney = 0;
				// isok true leads to text 309 with the -1 changes. It is set when the sibling has
				// no wages, Deposit is below the amount, or the roll fails.
				bool isok = false;
				if(wages == 0)
				{
					isok = true;
				}
				else
				{
					helpMoney = (long)(wages*UnityEngine.Random.Range(0.01f, 0.08f));
				}

				BigInteger dipoist = selDateInfo.Deposit;
				if(dipoist < helpMoney)
				{
					isok = true;
				}

				if(!isok)
				{
					// For example, GetCof 50 gives 41, so rolls from 41 to 99 set isok. The chance
					// is capped at 70.
					int chance = 1 + selDateInfo.GetCof(selfInfo) - 10;
					chance = Mathf.Min(70,chance);
					if(UnityEngine.Random.Range(0,100) >= chance)
						isok = true;
				}

				if(isok)
				{
					box.des = string.Format(LgManager.GetLgById(309), character);
					string attrChange = FamilyManager.RandomPeoAttr(selfInfo, -1, 20);
					string cofChange = FamilyManager.RandomHaoGanDu(selDateInfo, selfInfo, -1, 50f);
					box.des += attrChange + cofChange;
				}
				else
				{
					box.des = string.Format(LgManager.GetLgById(308), character);
					string attrChange = FamilyManager.RandomPeoAttr(selfInfo,1, 30);
					string cofChange = FamilyManager.RandomHaoGanDu(selDateInfo, selfInfo, -1, 40f);
					box.des += attrChange + cofChange;
				}
			}			
		}

		// Every branch that reaches here shows a one-button result box, whose CellBoxClick
		// refreshes the list.
		box.isReport = false;
		box.title = string.Empty;
		box.btnTitle[0] = LgManager.GetLgById(10);
		box.onClickEvent = CellBoxClick;
		Game.Instance.PopBox.Show(box, 0);
		return 1;
	}

	public void ChildSelSchool(int type)
	{
		//退出上学面板
		if(type == -1)
		{
			return;
		}
		UpdateInfo(false);
	}
	
	public int CellBoxClick(int type)
	{
		// -1 skips the refresh. Both paths return 0.
		if(type == -1)
			return 0;
		
		UpdateInfo(false);
		return 0;
	}
	
	
	//返回按钮
	public void BackClick() 
	{
		// Refreshes the game view before hiding, and undoes Show's IsShowFlyUI(true).
		Game.Instance.UpdateInfo();
		Hide();
		Game.Instance.IsShowFlyUI(false);
	}
}
