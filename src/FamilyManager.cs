using System;
using System.Collections.Generic;
using System.Xml;
using System.Numerics;
using UnityEngine;

public class FamilyManager
{
	public FamilyManager()
	{
	}

	public void ChangeSelfInfoKey(PeopleInfo newselfInfo)
	{
		this.selfInfoKey = newselfInfo.PeoPleID;
		this.SelfInfo = newselfInfo;
		this.fatherInfo = this.SelfInfo.Father();
		this.motherInfo = this.SelfInfo.Mother();
	}

	public bool IsHaveOpenedLingYang { get; set; }

	public YunDongInfo GetYungDongInfo(YunDongType type)
	{
		for (int i = 0; i < this.yundonglist.Count; i++)
		{
			YunDongInfo yunDongInfo = this.yundonglist[i];
			if (yunDongInfo.YundongType == type)
			{
				return yunDongInfo;
			}
		}
		// For a missing type a fresh default is returned. It is not stored in the list.
		return new YunDongInfo
		{
			YundongType = type
		};
	}

	public void GetYunDongList(ref List<CellDataInfo> datalist)
	{
		// Produces one entry per type in enum order. Unowned types get unstored placeholders, so
		// the list always has the full count.
		for (YunDongType yunDongType = YunDongType.YunDongType_paobu; yunDongType < (YunDongType)8; yunDongType++)
		{
			YunDongInfo yunDongInfo = null;
			for (int i = 0; i < this.yundonglist.Count; i++)
			{
				YunDongInfo yunDongInfo2 = this.yundonglist[i];
				if (yunDongInfo2.YundongType == yunDongType)
				{
					yunDongInfo = yunDongInfo2;
					break;
				}
			}
			if (yunDongInfo == null)
			{
				YunDongInfo yunDongInfo3 = new YunDongInfo();
				yunDongInfo3.YundongType = yunDongType;
				datalist.Add(yunDongInfo3);
			}
			else
			{
				datalist.Add(yunDongInfo);
			}
		}
	}

	public void AddYunDongInfo(YunDongInfo info)
	{
		for (int i = 0; i < this.yundonglist.Count; i++)
		{
			if (this.yundonglist[i].YundongType == info.YundongType)
			{
				return;
			}
		}
		this.yundonglist.Add(info);
	}

	public void GetGeneList(ref List<CellDataInfo> datalist)
	{
		for (GeneType geneType = GeneType.GeneType_qs; geneType < (GeneType)17; geneType++)
		{
			GeneInfo geneInfo = null;
			for (int i = 0; i < this.geneinfolist.Count; i++)
			{
				GeneInfo geneInfo2 = this.geneinfolist[i];
				if (geneInfo2.Genetype == geneType)
				{
					geneInfo = geneInfo2;
					break;
				}
			}
			// Genes not yet owned show up as locked placeholders.
			if (geneInfo == null)
			{
				GeneInfo geneInfo3 = new GeneInfo();
				geneInfo3.Genetype = geneType;
				geneInfo3.IsUnLock = false;
				datalist.Add(geneInfo3);
			}
			else
			{
				datalist.Add(geneInfo);
			}
		}
	}

	public void AddGeneInfo(GeneInfo info)
	{
		for (int i = 0; i < this.geneinfolist.Count; i++)
		{
			if (this.geneinfolist[i].Genetype == info.Genetype)
			{
				return;
			}
		}
		this.geneinfolist.Add(info);
	}

	public GeneInfo GetGeneInfo(GeneType type)
	{
		for (int i = 0; i < this.geneinfolist.Count; i++)
		{
			if (this.geneinfolist[i].Genetype == type)
			{
				return this.geneinfolist[i];
			}
		}
		return null;
	}

	public bool IsCanClick(bool istips)
	{
		if (PeopleInfo.IsCanUse(this.SelfInfo))
		{
			return true;
		}
		if (istips)
		{
			Game.Instance.LogTextUI.Show(LgManager.GetLgById(416), LogType.LogType_error);
		}
		return false;
	}

	public void GetFangChanList(ref List<CellDataInfo> datalist)
	{
		for (FangChanType fangChanType = FangChanType.FangChanType_taoyi; fangChanType < (FangChanType)18; fangChanType++)
		{
			FangChanInfo fangChanInfo = null;
			for (int i = 0; i < this.fangchanList.Count; i++)
			{
				FangChanInfo fangChanInfo2 = this.fangchanList[i];
				if (fangChanInfo2.FangchanType == fangChanType)
				{
					fangChanInfo = fangChanInfo2;
					break;
				}
			}
			if (fangChanInfo == null)
			{
				FangChanInfo fangChanInfo3 = new FangChanInfo();
				fangChanInfo3.FangchanType = fangChanType;
				datalist.Add(fangChanInfo3);
			}
			else
			{
				datalist.Add(fangChanInfo);
			}
		}
	}

	public bool BuyFangChan(FangChanInfo info)
	{
		// Each property type can be owned only once.
		for (int i = 0; i < this.fangchanList.Count; i++)
		{
			if (this.fangchanList[i].FangchanType == info.FangchanType)
			{
				return false;
			}
		}
		// The purchase price is fixed at the current sell price, and the purchase is stamped with
		// today's day.
		info.BuyPrice = info.GetSellPrice();
		info.BuyDate = Game.GameDataManager.Day;
		this.AddFangChanInfo(info);
		return true;
	}

	public bool SellFangChan(FangChanInfo info)
	{
		for (int i = 0; i < this.fangchanList.Count; i++)
		{
			if (this.fangchanList[i].FangchanType == info.FangchanType)
			{
				info.BuyPrice = 0L;
				info.BuyDate = 0;
				this.fangchanList.RemoveAt(i);
				return true;
			}
		}
		return false;
	}

	private void AddFangChanInfo(FangChanInfo info)
	{
		for (int i = 0; i < this.fangchanList.Count; i++)
		{
			if (this.fangchanList[i].FangchanType == info.FangchanType)
			{
				return;
			}
		}
		this.fangchanList.Add(info);
	}

	public void GetProduceList(ref List<CellDataInfo> datalist)
	{
		for (ProduceType produceType = ProduceType.ProduceType_0; produceType < (ProduceType)10; produceType++)
		{
			ProduceInfo produceInfo = null;
			for (int i = 0; i < this.produceinfolist.Count; i++)
			{
				ProduceInfo produceInfo2 = this.produceinfolist[i];
				if (produceInfo2.Producetype == produceType)
				{
					produceInfo = produceInfo2;
					break;
				}
			}
			if (produceInfo == null)
			{
				ProduceInfo produceInfo3 = new ProduceInfo();
				produceInfo3.Producetype = produceType;
				datalist.Add(produceInfo3);
			}
			else
			{
				datalist.Add(produceInfo);
			}
		}
	}

	public void AddProduceInfo(ProduceInfo info)
	{
		for (int i = 0; i < this.produceinfolist.Count; i++)
		{
			if (this.produceinfolist[i].Producetype == info.Producetype)
			{
				return;
			}
		}
		this.produceinfolist.Add(info);
	}

	public void GetLingYangList(ref List<CellDataInfo> datalist)
	{
		// The first time the list is opened it is generated and the opened flag is set. From then
		// on the quarterly settlement keeps the list up to date.
		if (this.lingyanglist.Count == 0 && !this.IsHaveOpenedLingYang)
		{
			this.IsHaveOpenedLingYang = true;
			this.RefreshLingYangList();
		}
		PeoPleManager peopleM = Game.GameDataManager.PeopleM;
		for (int i = 0; i < this.lingyanglist.Count; i++)
		{
			int peopleKey = this.lingyanglist[i];
			datalist.Add(peopleM.GetPeopleInfo(peopleKey));
		}
	}

	public void DelAllLingYanChild()
	{
		PeoPleManager peopleM = Game.GameDataManager.PeopleM;
		for (int i = 0; i < this.lingyanglist.Count; i++)
		{
			peopleM.RemovePeoPle(this.lingyanglist[i]);
		}
		this.lingyanglist.Clear();
	}

	/// <summary>
	/// Drops only the key. The person stays in the people manager, for example after being adopted.
	/// </summary>
	public void RemoveLingYanChild(PeopleInfo child)
	{
		for (int i = 0; i < this.lingyanglist.Count; i++)
		{
			if (this.lingyanglist[i] == child.PeoPleID)
			{
				this.lingyanglist.RemoveAt(i);
				break;
			}
		}
	}

	public void RandDelOneLingYangChild()
	{
		PeoPleManager peopleM = Game.GameDataManager.PeopleM;
		// Removes the first listed child aged 5 or older; with none, one child is removed at random.
		for (int i = 0; i < this.lingyanglist.Count; i++)
		{
			PeopleInfo peopleInfo = peopleM.GetPeopleInfo(this.lingyanglist[i]);
			if (5 <= peopleInfo.Age())
			{
				peopleM.RemovePeoPle(peopleInfo.PeoPleID);
				this.lingyanglist.RemoveAt(i);
				return;
			}
		}
		int count = this.lingyanglist.Count;
		if (count == 0)
		{
			return;
		}
		int index = UnityEngine.Random.Range(0, count);
		peopleM.RemovePeoPle(this.lingyanglist[index]);
		this.lingyanglist.RemoveAt(index);
	}

	private void CreateLingYangCHild()
	{
		PeoPleManager peopleM = Game.GameDataManager.PeopleM;
		int num = 360;
		int day = Game.GameDataManager.Day;
		PeopleInfo info = this.SelfInfo;
		PeopleInfo peopleInfo = peopleM.GeneralPeopleInfo(false);
		peopleInfo.Sex = (UnityEngine.Random.Range(0, 2) == 1);
		peopleInfo.SurnameId = PeopleName.RandomSurName();
		peopleInfo.NameId = PeopleName.RandomName(peopleInfo.Sex);
		// An adoptable child is 0 to 2 whole years old plus a random birthday offset. A year here
		// is 360 days.
		peopleInfo.DateOfBirth = GlobaleData.GetDaysByOffset(day, -(UnityEngine.Random.Range(0, 3) * num + PeopleInfoEnum.RandomBirthday()));
		peopleInfo.XueLi = XueLiType.XueLi_null;
		peopleInfo.PlaceType = info.PlaceType;
		// 90% of adoptable children share the player's place, and 10% get a random one.
		if (UnityEngine.Random.Range(0, 100) < 10)
		{
			peopleInfo.PlaceType = PeopleInfoEnum.RandomPlace();
		}
		for (int i = 0; i < 7; i++)
		{
			PeoAttr peoAttr = (PeoAttr)i;
			// Attributes are rolled from 20 to 39. With a 5% chance per attribute they are rolled
			// from 40 to 89 instead.
			int num2 = UnityEngine.Random.Range(20, 40);
			if (UnityEngine.Random.Range(0, 100) < 5)
			{
				num2 = UnityEngine.Random.Range(40, 90);
			}
			peopleInfo.SetPeoAttr(peoAttr, num2);
		}
		this.lingyanglist.Add(peopleInfo.PeoPleID);
	}

	public void RefreshLingYangList()
	{
		// Old adoptable children are removed from the people manager before the new ones are made.
		this.DelAllLingYanChild();
		// Reseeds the global Unity random state from the clock, which affects every later Random
		// call as well.
		GlobaleData.ResetRandSeed();
		// Generates 4 to 6 children, since the upper bound of the int Range is exclusive.
		int num = UnityEngine.Random.Range(4, 7);
		for (int i = 0; i < num; i++)
		{
			this.CreateLingYangCHild();
		}
	}

	public void GetWorkList(ref List<CellDataInfo> datalist)
	{
		// Offers are generated lazily, from the player's current work level, the first time the
		// list is needed.
		if (this.playerWorklist.Count == 0)
		{
			WorkInfo workInfo = this.SelfInfo.GetWorkInfo();
			this.RefreshPlayerWorkList(workInfo.GetLevel());
		}
		for (int i = 0; i < this.playerWorklist.Count; i++)
		{
			datalist.Add(this.playerWorklist[i]);
		}
	}

	public void RefreshPlayerWorkList(int curlvl)
	{
		this.playerWorklist.Clear();
		GlobaleData.ResetRandSeed();
		int workMaxLvl = PeopleInfoEnum.GetWorkMaxLvl();
		// Offered jobs are rolled from level curlvl-2 to curlvl+2, with the lower bound kept at 0
		// or above and the upper at the work max level. For example, curlvl 5 gives levels 3 to 7.
		int num = curlvl - 2;
		num = Mathf.Max(0, num);
		int num2 = curlvl + 3;
		num2 = Mathf.Min(workMaxLvl, num2);
		for (WorkType workType = WorkType.WorkType_chushi; workType < (WorkType)33; workType++)
		{
			WorkInfo workInfo = new WorkInfo();
			workInfo.Worktype = workType;
			workInfo.SetUseLvl(UnityEngine.Random.Range(num, num2));
			workInfo.Seed = UnityEngine.Random.Range(100, 10000000);
			this.playerWorklist.Add(workInfo);
		}
		// Resets the seed again, so later random draws do not continue from the sequence used for
		// job generation.
		GlobaleData.ResetRandSeed();
	}

	public static void GeneralWorkList(int lvl, ref List<WorkInfo> worklist)
	{
		GlobaleData.ResetRandSeed();
		// This list covers work types up to 24 inclusive, while the player's offer list covers all
		// types below 33.
		for (WorkType workType = WorkType.WorkType_chushi; workType <= (WorkType)24; workType++)
		{
			WorkInfo workInfo = new WorkInfo();
			workInfo.Worktype = workType;
			workInfo.SetUseLvl(lvl);
			workInfo.Seed = UnityEngine.Random.Range(100, 10000000);
			worklist.Add(workInfo);
		}
	}

	public void Reset()
	{
	}

	public void JiDuBeginSettlement()
	{
		this.TiLi = GlobaleData.GetTiLiMax();
	}

	public void JiDuEndSettlementt()
	{
		for (int i = 0; i < this.geneinfolist.Count; i++)
		{
			GeneInfo geneInfo = this.geneinfolist[i];
			if (geneInfo.IsUnLock)
			{
				geneInfo.JiDuEndSettlementt();
			}
		}
		for (int j = 0; j < this.produceinfolist.Count; j++)
		{
			ProduceInfo produceInfo = this.produceinfolist[j];
			if (produceInfo.IsUnLock)
			{
				produceInfo.JiDuEndSettlementt();
			}
		}
		if (PeopleInfo.IsCanUse(this.SelfInfo))
		{
			List<CellDataInfo> list = new List<CellDataInfo>();
			list.Add(this.SelfInfo.Spouse());
			this.SelfInfo.GetOppositeSexList(ref list);
			list.Add(this.SelfInfo.Father());
			list.Add(this.SelfInfo.Mother());
			int spouseID = this.SelfInfo.SpouseID;
			List<PeopleInfo> list2 = new List<PeopleInfo>();
			// Null entries, such as a missing spouse or parent, are filtered out by IsCanUse
			// before any affection change.
			for (int i = 0; i < list.Count; i++)
			{
				PeopleInfo peopleInfo = (PeopleInfo)list[i];
				if (PeopleInfo.IsCanUse(peopleInfo))
				{
					list2.Add(peopleInfo);
				}
			}
			for (int j = 0; j < list2.Count; j++)
			{
				PeopleInfo peopleInfo2 = list2[j];
				int cof = peopleInfo2.GetCof(this.SelfInfo);
				if (0 < cof)
				{
					// Each quarter, positive affection toward the player drops by 2 with a chance
					// of 20% for the spouse, 30% for other opposite-sex contacts, and 18% for
					// parents. A further 1% roll can take off another 2.
					int num = 20;
					if (spouseID != peopleInfo2.PeoPleID)
					{
						num = 30;
					}
					if (peopleInfo2.PeoPleID == this.SelfInfo.FatherID || peopleInfo2.PeoPleID == this.SelfInfo.MotherID)
					{
						num = 18;
					}
					if (UnityEngine.Random.Range(0, 100) < num)
					{
						peopleInfo2.AddCof(this.SelfInfo, -2);
					}
					if (UnityEngine.Random.Range(0, 100) == 88)
					{
						peopleInfo2.AddCof(this.SelfInfo, -2);
					}
				}
			}
			if (this.IsHaveOpenedLingYang)
			{
				// Once adoption has been opened, an empty list gets one child each quarter.
				// Otherwise a coin flip adds a child while there are fewer than 10. When the flip
				// fails, or the count is 10 or more, a removal runs instead.
				int count = this.lingyanglist.Count;
				if (count == 0)
				{
					this.CreateLingYangCHild();
				}
				else
				{
					bool flag = UnityEngine.Random.Range(0, 2) == 1;
					if (flag && count < 10)
					{
						this.CreateLingYangCHild();
					}
					if (10 <= count)
					{
						flag = false;
					}
					if (!flag)
					{
						this.RandDelOneLingYangChild();
					}
				}
			}
		}
	}

	public bool IsCanAddTiLi()
	{
		TimeInfo timeInfo = GlobaleData.GetTimeInfo(this.addtiliday);
		TimeInfo timeInfo2 = Game.GameDataManager.GetTimeInfo();
		// Stamina can be added once per calendar month of game time.
		return timeInfo.year != timeInfo2.year || timeInfo.month != timeInfo2.month;
	}

	public void SetAddTiLiTime(int day)
	{
		this.addtiliday = day;
	}

	public PeopleInfo SelfInfo { get; private set; }

	public PeopleInfo GetRootPeopleInfo()
	{
		return Game.GameDataManager.PeopleM.GetPeopleInfo(this.rootinfoKey);
	}

	public int TiLi
	{
		get
		{
			return this.tili;
		}
		set
		{
			this.tili = value;
			// Only the upper bound is enforced. Negative values are kept.
			this.tili = Mathf.Min(GlobaleData.GetTiLiMax(), this.tili);
		}
	}

	public int GetParentsCofMid()
	{
		int followID = this.SelfInfo.FollowID;
		int num = 0;
		int num2 = 0;
		if (followID == 0)
		{
			if (PeopleInfo.IsCanUse(this.fatherInfo))
			{
				num++;
				num2 += this.fatherInfo.GetCof(this.SelfInfo);
			}
			if (PeopleInfo.IsCanUse(this.motherInfo))
			{
				num++;
				num2 += this.motherInfo.GetCof(this.SelfInfo);
			}
		}
		else if (followID == 1)
		{
			if (PeopleInfo.IsCanUse(this.fatherInfo))
			{
				num++;
				num2 += this.fatherInfo.GetCof(this.SelfInfo);
			}
		}
		else if (PeopleInfo.IsCanUse(this.motherInfo))
		{
			num++;
			num2 += this.motherInfo.GetCof(this.SelfInfo);
		}
		if (num == 0)
		{
			return 0;
		}
		// The result is the average affection of the parents counted under FollowID, clamped to 0
		// to 100. With no usable parent it is 0.
		int num3 = num2 / num;
		num3 = Mathf.Max(0, num3);
		num3 = Mathf.Min(100, num3);
		return num3;
	}

	public BigInteger GetParentsDespit()
	{
		List<PeopleInfo> list = new List<PeopleInfo>();
		FamilyManager.GetParentsList(ref list, this.SelfInfo, false);
		BigInteger bigInteger = 0;
		for (int i = 0; i < list.Count; i++)
		{
			bigInteger += list[i].Deposit;
		}
		return bigInteger;
	}

	public long GetParentsMonthWages()
	{
		List<PeopleInfo> list = new List<PeopleInfo>();
		FamilyManager.GetParentsList(ref list, this.SelfInfo, true);
		long num = 0L;
		for (int i = 0; i < list.Count; i++)
		{
			num += list[i].GetWages();
		}
		return num;
	}

	public BigInteger GetSelfDeposit()
	{
		return this.SelfInfo.Deposit;
	}

	public bool ParentsDespotIsEnough(BigInteger m, bool isTips)
	{
		// A zero amount always counts as enough and never shows a tip.
		if (m == 0)
		{
			return true;
		}
		bool flag = this.GetParentsDespit() >= m;
		if (!flag && isTips)
		{
			Game.Instance.LogTextUI.Show(LgManager.GetLgById(46), LogType.LogType_error);
		}
		return flag;
	}

	public bool SelfDespotIsEnough(BigInteger m, bool isTips)
	{
		if (m == 0)
		{
			return true;
		}
		bool flag = this.GetSelfDeposit() >= m;
		if (!flag && isTips)
		{
			Game.Instance.LogTextUI.Show(LgManager.GetLgById(91), LogType.LogType_error);
		}
		return flag;
	}

	public int GetBrotherList(PeopleInfo owninfo, ref List<CellDataInfo> brotherlist)
	{
		List<PeopleInfo> list = new List<PeopleInfo>();
		FamilyManager.GetParentsList(ref list, this.SelfInfo, false);
		if (list.Count == 0)
		{
			return 0;
		}
		// Siblings are read from the first parent returned, then the owner is removed from the
		// siblings added here.
		int start = brotherlist.Count;
		list[0].GetChildrenList(ref brotherlist, false);
		for (int i = start; i < brotherlist.Count; i++)
		{
			PeopleInfo peopleInfo = (PeopleInfo)brotherlist[i];
			if (peopleInfo.PeoPleID == owninfo.PeoPleID)
			{
				brotherlist.RemoveAt(i);
				break;
			}
		}
		return brotherlist.Count;
	}

	public void AddParentsMoney(BigInteger v, BillType type)
	{
		List<PeopleInfo> list = new List<PeopleInfo>();
		FamilyManager.GetParentsList(ref list, this.SelfInfo, true);
		int count = list.Count;
		for (int i = 0; i < count; i++)
		{
			PeopleInfo peopleInfo = list[i];
			// Each parent gets v / count using integer division. For example, 101 split between
			// two parents gives 50 each. With no parents, nothing is paid.
			peopleInfo.AddMoney(v / count, type);
		}
	}

	public void AddFatherMoney(BigInteger v, BillType type)
	{
		if (this.fatherInfo != null)
		{
			this.fatherInfo.AddMoney(v, type);
		}
	}

	public void AddMotherMoney(BigInteger v, BillType type)
	{
		if (this.motherInfo != null)
		{
			this.motherInfo.AddMoney(v, type);
		}
	}

	public void AddSelfMoney(BigInteger v, BillType type)
	{
		this.SelfInfo.AddMoney(v, type);
	}

	/// <summary>
	/// FollowID 0 means both parents. FollowID 1 means the father plus his current spouse, and any
	/// other value means the mother plus hers. With ishandleDead set, dead people are skipped.
	/// </summary>
	public static int GetParentsList(ref List<PeopleInfo> peolist, PeopleInfo info, bool ishandleDead = false)
	{
		int followID = info.FollowID;
		PeopleInfo peopleInfo = info.Father();
		PeopleInfo peopleInfo2 = info.Mother();
		Func<PeopleInfo, bool, PeopleInfo> func = delegate(PeopleInfo p1, bool b)
		{
			if (p1 == null)
			{
				return null;
			}
			if (!b)
			{
				return p1;
			}
			if (!p1.IsDead())
			{
				return p1;
			}
			return null;
		};
		if (followID == 0)
		{
			PeopleInfo peopleInfo3 = func(peopleInfo, ishandleDead);
			if (peopleInfo3 != null)
			{
				peolist.Add(peopleInfo3);
			}
			PeopleInfo peopleInfo4 = func(peopleInfo2, ishandleDead);
			if (peopleInfo4 != null)
			{
				peolist.Add(peopleInfo4);
			}
		}
		else if (followID == 1)
		{
			PeopleInfo peopleInfo5 = func(peopleInfo, ishandleDead);
			if (peopleInfo5 != null)
			{
				peolist.Add(peopleInfo5);
			}
			PeopleInfo peopleInfo6 = func(peopleInfo.Spouse(), ishandleDead);
			if (peopleInfo6 != null)
			{
				peolist.Add(peopleInfo6);
			}
		}
		else
		{
			PeopleInfo peopleInfo7 = func(peopleInfo2, ishandleDead);
			if (peopleInfo7 != null)
			{
				peolist.Add(peopleInfo7);
			}
			PeopleInfo peopleInfo8 = func(peopleInfo2.Spouse(), ishandleDead);
			if (peopleInfo8 != null)
			{
				peolist.Add(peopleInfo8);
			}
		}
		return peolist.Count;
	}

	public void DelOldPlayerData()
	{
		this.lingyanglist.Clear();
		this.playerWorklist.Clear();
		this.yundonglist.Clear();
		this.produceinfolist.Clear();
	}

	public void GeneralBaseInfo(int dateofbirth)
	{
		this.DelOldPlayerData();
		GlobaleData.ResetRandSeed();
		UnityEngine.Debug.Log("init familyinfo");
		int num = 360;
		int day = Game.GameDataManager.Day;
		PeoPleManager peopleM = Game.GameDataManager.PeopleM;
		this.fatherInfo = peopleM.GeneralPeopleInfo(true);
		int num2 = 20;
		int num3 = UnityEngine.Random.Range(num2, 50);
		// The mother's age is drawn around the father's age with a spread of 3 years, then clamped
		// to 20 to 55 years.
		int n = (int)GlobaleData.NormalRand((float)num3, 3f);
		n = Mathf.Max(num2, n);
		n = Mathf.Min(55, n);
		XueLiType xueLiType = XueLiType.XueLi_null;
		// Father's education: 50% daxue, 25% gaozhong, 10% chuzhong, 7% xiaoxue, 5% youeryuan, and
		// 3% none.
		int num4 = UnityEngine.Random.Range(0, 100);
		if (num4 < 50)
		{
			xueLiType = XueLiType.XueLi_daxue;
		}
		else if (num4 < 75)
		{
			xueLiType = XueLiType.XueLi_gaozhong;
		}
		else if (num4 < 85)
		{
			xueLiType = XueLiType.XueLi_chuzhong;
		}
		else if (num4 < 92)
		{
			xueLiType = XueLiType.XueLi_xiaoxue;
		}
		else if (num4 < 97)
		{
			xueLiType = XueLiType.XueLi_youeryuan;
		}
		// Mother's education: 70% one step below the father (never below 0), 18% the same, 7% one
		// step above (capped at 5), and 5% a random value from 0 to 5.
		XueLiType xueLiType2 = (XueLiType)UnityEngine.Random.Range(0, 6);
		num4 = UnityEngine.Random.Range(0, 100);
		if (num4 < 70)
		{
			int v = (int)(xueLiType - 1);
			v = Mathf.Max(0, v);
			xueLiType2 = (XueLiType)v;
		}
		else if (num4 < 88)
		{
			xueLiType2 = xueLiType;
		}
		else if (num4 < 95)
		{
			int v2 = (int)(xueLiType + 1);
			v2 = Mathf.Min(v2, 5);
			xueLiType2 = (XueLiType)v2;
		}
		// The setter caps this value at GetTiLiMax.
		this.TiLi = 100;
		this.fatherInfo.IsFinishLearn = true;
		this.fatherInfo.Sex = false;
		this.fatherInfo.XueLi = xueLiType;
		this.fatherInfo.SetLearnLevel(FamilyManager.GetLearnLvlByXueLi(this.fatherInfo.XueLi, UnityEngine.Random.Range(0, PeopleInfoEnum.GetSchoolMaxLvl()), UnityEngine.Random.Range(0.1f, 0.4f)));
		for (int i = 0; i < 7; i++)
		{
			PeoAttr peoAttr = (PeoAttr)i;
			// Each step of education raises both bounds of the attribute roll by 5.
			int num5 = UnityEngine.Random.Range(90 + (int)this.fatherInfo.XueLi * 5, 160 + (int)this.fatherInfo.XueLi * 5);
			this.fatherInfo.SetPeoAttr(peoAttr, num5);
		}
		this.fatherInfo.SurnameId = PeopleName.RandomSurName();
		this.fatherInfo.NameId = PeopleName.RandomName(this.fatherInfo.Sex);
		this.fatherInfo.DateOfBirth = GlobaleData.GetDaysByOffset(day, -num3 * num + PeopleInfoEnum.RandomBirthday());
		this.fatherInfo.PlaceType = PeopleInfoEnum.RandomPlace();
		FamilyManager.FindWork(this.fatherInfo, false);
		FamilyManager.SetInitDespot(this.fatherInfo);
		this.fatherInfo.IsPlayerFamily = true;
		this.motherInfo = peopleM.GeneralPeopleInfo(true);
		this.motherInfo.IsFinishLearn = true;
		this.motherInfo.Sex = true;
		this.motherInfo.XueLi = xueLiType2;
		this.motherInfo.SetLearnLevel(FamilyManager.GetLearnLvlByXueLi(this.motherInfo.XueLi, UnityEngine.Random.Range(0, PeopleInfoEnum.GetSchoolMaxLvl()), UnityEngine.Random.Range(0.08f, 0.41f)));
		for (int j = 0; j < 7; j++)
		{
			PeoAttr peoAttr2 = (PeoAttr)j;
			int num6 = UnityEngine.Random.Range(80 + (int)this.motherInfo.XueLi * 5, 150 + (int)this.motherInfo.XueLi * 5);
			this.motherInfo.SetPeoAttr(peoAttr2, num6);
		}
		this.motherInfo.SurnameId = PeopleName.RandomSurName();
		this.motherInfo.NameId = PeopleName.RandomName(this.motherInfo.Sex);
		this.motherInfo.DateOfBirth = GlobaleData.GetDaysByOffset(day, -n * num + PeopleInfoEnum.RandomBirthday());
		this.motherInfo.PlaceType = this.fatherInfo.PlaceType;
		FamilyManager.FindWork(this.motherInfo, false);
		FamilyManager.SetInitDespot(this.motherInfo);
		// The mother shares the father's place 85% of the time.
		if (UnityEngine.Random.Range(0, 100) < 15)
		{
			this.motherInfo.PlaceType = PeopleInfoEnum.RandomPlace();
		}
		// The father becomes the family root, which GetRootPeopleInfo reads back.
		this.rootinfoKey = this.fatherInfo.PeoPleID;
		int dateOfBirth = this.fatherInfo.DateOfBirth;
		int dateOfBirth2 = this.motherInfo.DateOfBirth;
		// The marriage day falls at least 19 years of 360 days after the later of the two parents'
		// births, and at most one year before today. The Min keeps the value at or below that
		// upper bound even when the range is empty.
		int num7 = (num2 - 1) * num;
		int num8 = Mathf.Max(dateOfBirth + num7, dateOfBirth2 + num7);
		int num9 = day - num;
		int num10 = UnityEngine.Random.Range(num8, num9);
		num10 = Mathf.Min(num9, num10);
		FamilyManager.JieHun(this.fatherInfo, this.motherInfo, num10);
		// The first birth is tried 300 days after the marriage. After a birth the next try waits
		// 750 to 899 days. After a failed try it waits about 58 days, never less than 20.
		int num12 = num10 + 300;
		while (num12 < num9)
		{
			if (FamilyManager.GetAutoBitrhChildWish(this.fatherInfo, this.motherInfo, num12))
			{
				FamilyManager.BirthChild(this.fatherInfo, this.motherInfo, num12);
				num12 += UnityEngine.Random.Range(num * 2 + 30, num * 2 + 180);
			}
			else
			{
				int num13 = (int)GlobaleData.NormalRand(58f, 3f);
				num13 = Mathf.Max(20, num13);
				num12 += num13;
			}
		}
		// The player is born only after the simulated siblings, so on the shown path the siblings
		// are never used as the player.
		this.SelfInfo = FamilyManager.BirthChild(this.fatherInfo, this.motherInfo, dateofbirth);
		this.SelfInfo.SetInitDeposit(UnityEngine.Random.Range(100, 1000));
		this.selfInfoKey = this.SelfInfo.PeoPleID;
		List<CellDataInfo> list = new List<CellDataInfo>();
		this.fatherInfo.GetChildrenList(ref list, false);
		// Every sibling except the player is aged up through the missed quarterly settlements.
		for (int k = 0; k < list.Count; k++)
		{
			PeopleInfo peopleInfo2 = (PeopleInfo)list[k];
			if (peopleInfo2.PeoPleID != this.selfInfoKey)
			{
				this.InitParentsChildData((PeopleInfo)list[k]);
			}
		}
	}

	private void InitParentsChildData(PeopleInfo child)
	{
		int dateOfBirth = child.DateOfBirth;
		int day = Game.GameDataManager.Day;
		int num = 90;
		int num2 = dateOfBirth;
		// Runs one settlement every 90 days from the child's birth up to today. For example, a
		// child born 400 days ago gets 5 settlements.
		while (num2 < day)
		{
			child.JiDuEndSettlement(num2);
			num2 += num;
		}
	}

	public static PeopleInfo GeneralLover(PeopleInfo targetinfo)
	{
		XueLiType xueLiType = targetinfo.XueLi;
		int num = 360;
		PeopleInfo peopleInfo = Game.GameDataManager.PeopleM.GeneralPeopleInfo(true);
		peopleInfo.Sex = !targetinfo.Sex;
		peopleInfo.SurnameId = PeopleName.RandomSurName();
		peopleInfo.NameId = PeopleName.RandomName(peopleInfo.Sex);
		peopleInfo.PlaceType = PeopleInfoEnum.RandomPlace();
		// A lover is born between 3 years earlier and 2 years later than the target, plus a
		// birthday offset.
		peopleInfo.DateOfBirth = targetinfo.DateOfBirth + UnityEngine.Random.Range(-3, 3) * num + PeopleInfoEnum.RandomBirthday();
		peopleInfo.IsPlayerFamily = false;
		for (int i = 0; i < 7; i++)
		{
			PeoAttr peoAttr = (PeoAttr)i;
			float peoAttr2 = targetinfo.GetPeoAttr(peoAttr);
			// Each attribute is drawn from 80% to 120% of the target's value.
			float num2 = peoAttr2 * 0.8f;
			float max = peoAttr2 * 1.2f;
			float num3 = UnityEngine.Random.Range(num2, max);
			peopleInfo.SetPeoAttr(peoAttr, num3);
		}
		peopleInfo.XueLi = XueLiType.XueLi_null;
		XueLiType xueLiType2 = XueLiType.XueLi_null;
		// Lover's education: 50% one step below the target (at least 0), 35% the same, 5% one step
		// above (capped at 5), and 10% none.
		int num4 = UnityEngine.Random.Range(0, 100);
		if (num4 < 50)
		{
			int v = (int)(xueLiType - 1);
			v = Mathf.Max(0, v);
			xueLiType2 = (XueLiType)v;
		}
		else if (num4 < 85)
		{
			xueLiType2 = xueLiType;
		}
		else if (num4 < 90)
		{
			int v2 = (int)(xueLiType + 1);
			v2 = Mathf.Min(v2, 5);
			xueLiType2 = (XueLiType)v2;
		}
		peopleInfo.XueLi = xueLiType2;
		peopleInfo.SetLearnLevel(FamilyManager.GetLearnLvlByXueLi(peopleInfo.XueLi, UnityEngine.Random.Range(0, PeopleInfoEnum.GetSchoolMaxLvl()), UnityEngine.Random.Range(0.1f, 0.4f)));
		FamilyManager.FindWork(peopleInfo, false);
		FamilyManager.SetInitDespot(peopleInfo);
		// A generated lover has no parents in the family tree.
		peopleInfo.FatherID = 0;
		peopleInfo.MotherID = 0;
		targetinfo.AddLovers(peopleInfo);
		peopleInfo.AddLovers(targetinfo);
		int num5 = XiangQinUI.GetCofBiaoBaiLimit();
		// Both people start at the confession threshold plus or minus 10, so some lovers start
		// below it.
		num5 = UnityEngine.Random.Range(num5 - 10, num5 + 11);
		targetinfo.AddCof(peopleInfo, num5);
		peopleInfo.AddCof(targetinfo, num5);
		return peopleInfo;
	}

	public static void SetInitDespot(PeopleInfo peo)
	{
		bool sex = peo.Sex;
		// The share of wages saved is drawn around 0.18 when Sex is true and around 0.28
		// otherwise, then clamped to the range 0.05 to 0.45.
		float num = sex ? GlobaleData.NormalRand(0.18f, 0.1f) : GlobaleData.NormalRand(0.28f, 0.1f);
		num = Mathf.Max(0.05f, num);
		num = Mathf.Min(0.45f, num);
		long wages = peo.GetWages();
		int num2 = peo.Age();
		int workAge = GlobaleData.GetWorkAge();
		int num3 = num2 - workAge;
		// Anyone not yet past the work age starts with a small random deposit of 10 to 999.
		if (num3 <= 0)
		{
			peo.SetInitDeposit(UnityEngine.Random.Range(10, 1000));
			return;
		}
		// The saved share of the wage is multiplied by the years worked and by 9, then rounded down
		// to a multiple of 100. For example, a 0.2 share of a 5000 wage after 10 years gives
		// 1000 * 10 * 9 = 90000.
		long num4 = (long)(num * (float)wages) * (long)num3 * 9L;
		num4 = num4 / 100L * 100L;
		peo.SetInitDeposit(num4);
		UnityEngine.Debug.Log(peo.GetName() + "初始存款：" + num4.ToString());
	}

	public static string RandomPeoAttr(PeopleInfo info, int dir, int rate, List<PeoAttr> attrlist = null, int type = 0)
	{
		if (UnityEngine.Random.Range(0, 100) < rate)
		{
			int num = UnityEngine.Random.Range(0, 7);
			// A non-empty attrlist limits the choice to its attributes. Otherwise any of the 7
			// attributes can be picked.
			if (attrlist != null && 0 < attrlist.Count)
			{
				int count = attrlist.Count;
				int index = UnityEngine.Random.Range(0, count);
				num = (int)attrlist[index];
			}
			// The attribute changes by 2 with 80% chance, 3 with 15%, and 4 with 5%. The sign
			// comes from dir.
			int num2 = 2;
			int num3 = UnityEngine.Random.Range(0, 100);
			if (num3 < 15)
			{
				num2 = 3;
			}
			else if (num3 < 20)
			{
				num2 = 4;
			}
			num2 *= dir;
			List<PeoAttrInfo> list = new List<PeoAttrInfo>();
			PeoAttrInfo item = new PeoAttrInfo((PeoAttr)num, num2);
			list.Add(item);
			info.AddPeoAttr(list);
			string result = PeopleInfoEnum.PeoAttrChange(list, type);
			return result;
		}
		return string.Empty;
	}

	public static string RandomHaoGanDu(PeopleInfo peo0, PeopleInfo peo1, int dir, float rate)
	{
		if (UnityEngine.Random.Range(0f, 1f) < rate)
		{
			// The affection change is 1 or 2 times dir, and it is applied only to peo0's view of
			// peo1.
			int num = UnityEngine.Random.Range(1, 3);
			num *= dir;
			string result = LgManager.AddHaoGanduStr(num);
			peo0.AddCof(peo1, num);
			return result;
		}
		return string.Empty;
	}

	public static float GetBirthChildRate(PeopleInfo peo0, PeopleInfo peo1)
	{
		// Arranges the pair so the second person has Sex true. Two people with the same Sex value
		// yield 0 or false in this method and in Qinmi.
		PeopleInfo peopleInfo = peo0;
		PeopleInfo peopleInfo2 = peo1;
		if (peo0.Sex)
		{
			peopleInfo = peo1;
			peopleInfo2 = peo0;
		}
		if (!peopleInfo2.Sex)
		{
			return 0f;
		}
		int adultAge = GlobaleData.GetAdultAge();
		if (peopleInfo.Age() < adultAge || peopleInfo2.Age() < adultAge)
		{
			return 0f;
		}
		// Both per-person rates multiply together. For example, 0.3 * 0.3 gives a 9% chance.
		float result = FamilyManager.GetBirthRate(peo0) * FamilyManager.GetBirthRate(peo1);
		return result;
	}

	public static float GetBirthRate(PeopleInfo peo)
	{
		return FamilyManager.GetBirthRate(peo.Age(), peo.Sex);
	}

	public static bool GetAutoBitrhChildWish(PeopleInfo peo, PeopleInfo peo1, int day)
	{
		return FamilyManager.IsCanBitrh(peo, peo1, day) && FamilyManager.IsHaveBirthWish(peo, peo1);
	}

	public static bool IsCanBitrh(PeopleInfo peo, PeopleInfo peo1, int day)
	{
		float twoBirthRate = FamilyManager.GetTwoBirthRate(peo, peo1, day);
		float num = UnityEngine.Random.Range(0f, 1f);
		UnityEngine.Debug.Log("怀孕几率：" + twoBirthRate + "   随机值:" + num);
		return num < twoBirthRate;
	}

	public static float GetTwoBirthRate(PeopleInfo peo, PeopleInfo peo1, int day)
	{
		int age = peo.Age2(day);
		int age2 = peo1.Age2(day);
		float birthRate = FamilyManager.GetBirthRate2(peo, age);
		float birthRate2 = FamilyManager.GetBirthRate2(peo1, age2);
		// Ages are taken at the given day rather than today, so past dates can be simulated during
		// family generation.
		return birthRate * birthRate2;
	}

	public static bool IsHaveBirthWish(PeopleInfo peo, PeopleInfo peo1)
	{
		int childrenNum = peo.GetChildrenNum();
		int num = Mathf.Max((int)peo.XueLi, (int)peo1.XueLi);
		float b = ((float)num + 1f) * 1.25f;
		float num2 = 1f;
		// The wish chance is 0.5 / (1 + n² * (x + 1) * 1.25), where n is this person's child count
		// and x is the higher education of the pair. With no children it is 50%. With 2 children
		// and x = 3 it is 0.5 / 21, about 2.4%.
		float b2 = num2 + (float)(childrenNum * childrenNum) * b;
		return UnityEngine.Random.Range(0f, b2) < 0.5f;
	}

	public static float GetBirthRate2(PeopleInfo peo, int age)
	{
		return FamilyManager.GetBirthRate(age, peo.Sex);
	}

	/// <summary>
	/// Sex true takes the curve of the partner who carries the child (see BirthChild). Anyone below
	/// adult age always gets 0.
	/// </summary>
	public static float GetBirthRate(int age, bool sex)
	{
		int adultAge = GlobaleData.GetAdultAge();
		if (age < adultAge)
		{
			return 0f;
		}
		if (sex)
		{
			float num = 0.02f;
			float num2 = 0.005f;
			float num3 = 0.28f;
			int num4 = 35;
			if (adultAge <= age && age <= num4)
			{
				// From adult age to 35 a parabola is used between 0.28 and 0.308. After that the
				// value falls linearly to 0.02 at 70, then toward 0.005 at 150, and it never drops
				// below 0.005.
				return GlobaleData.ParabolaFunc((float)adultAge, (float)num4, num3, num3 * 1.1f, (float)age);
			}
			int num5 = 70;
			float num6 = GlobaleData.LinearFunc((float)num4, (float)num5, num3, num, (float)age);
			if (num5 < age)
			{
				num6 = GlobaleData.LinearFunc((float)num5, 150f, num, num2, (float)age);
			}
			num6 = Mathf.Max(num6, num2);
			return num6;
		}
		else
		{
			float num7 = 0.15f;
			float num8 = 0.08f;
			float num9 = 0.32f;
			int num10 = 45;
			if (adultAge <= age && age <= num10)
			{
				// The other sex uses a parabola up to 45 between 0.32 and about 0.358. After that
				// it falls to 0.15 at 80 and toward 0.08 at 250, with a floor of 0.08.
				return GlobaleData.ParabolaFunc((float)adultAge, (float)num10, num9, num9 * 1.12f, (float)age);
			}
			int num11 = 80;
			float num12 = GlobaleData.LinearFunc((float)num10, (float)num11, num9, num7, (float)age);
			if (num11 < age)
			{
				num12 = GlobaleData.LinearFunc((float)num11, 250f, num7, num8, (float)age);
			}
			num12 = Mathf.Max(num12, num8);
			return num12;
		}
	}

	public static WorkInfo FindWork(PeopleInfo peoinfo, bool isReport)
	{
		// Resets the shared random state before the work lists are generated.
		GlobaleData.ResetRandSeed();
		List<WorkInfo> list = new List<WorkInfo>();
		int num = 10;
		int num2 = UnityEngine.Random.Range(0, 100);
		if (num2 < 8)
		{
			num = 15;
		}
		else if (20 < num2 && num2 < 25)
		{
			num = 20;
		}
		else if (num2 == 88)
		{
			num = 30;
		}
		else if (num2 == 77)
		{
			num = 25;
		}
		else if (num2 == 66)
		{
			num = 28;
		}
		else if (num2 == 44)
		{
			num = 23;
		}
		// This counts down from the chosen top level to 0, so jobs from every lower level also
		// join the candidate pool. The rare rolls (15, 20, 23, 25, 28, 30) only widen the pool
		// upward.
		for (int i = num; 0 <= i; i--)
		{
			List<WorkInfo> list2 = new List<WorkInfo>();
			FamilyManager.GeneralWorkList(i, ref list2);
			for (int j = 0; j < list2.Count; j++)
			{
				WorkInfo workInfo5 = list2[j];
				if (workInfo5.IsAllFuHe(peoinfo, workInfo5.GetLevel()))
				{
					list.Add(workInfo5);
				}
			}
			list2.Clear();
		}
		if (list.Count == 0)
		{
			UnityEngine.Debug.Log("没有任何符合的工作");
			return null;
		}
		// Sorts by wage, highest first. Ties go to the higher level, then to the higher work type,
		// so the order is fixed for equal wages.
		list.Sort(delegate(WorkInfo x, WorkInfo y)
		{
			WorkInfo workInfo3 = x;
			WorkInfo workInfo4 = y;
			if (workInfo3.GetWages() != workInfo4.GetWages())
			{
				return workInfo4.GetWages().CompareTo(workInfo3.GetWages());
			}
			if (workInfo3.GetLevel() != workInfo4.GetLevel())
			{
				return workInfo4.GetLevel().CompareTo(workInfo3.GetLevel());
			}
			return workInfo4.Worktype.CompareTo(workInfo3.Worktype);
		});
		// Take the top quarter of the sorted matches, at least 1 and at most 10. For example, 30
		// matches give 7 candidates and 2 matches give 1, so one of the best-paid jobs is picked
		// at random.
		int num3 = list.Count / 4;
		num3 = Mathf.Min(10, num3);
		num3 = Mathf.Max(1, num3);
		List<WorkInfo> list3 = new List<WorkInfo>();
		for (int k = 0; k < num3; k++)
		{
			list3.Add(list[k]);
		}
		WorkInfo workInfo = list3[UnityEngine.Random.Range(0, list3.Count)];
		WorkInfo workInfo2 = peoinfo.GetWorkInfo();
		// The person's current job is overwritten only when the pick pays more. The pick is
		// returned either way.
		if (workInfo != null && workInfo2.GetWages() < workInfo.GetWages())
		{
			string text = string.Format(LgManager.GetLgById(295), new object[]
			{
				peoinfo.GetName(),
				workInfo.GetName(),
				GlobaleData.MoneySplit(workInfo2.GetWages()),
				GlobaleData.MoneySplit(workInfo.GetWages())
			});
			UnityEngine.Debug.Log(text);
			workInfo2.CopyInfo(workInfo);
		}
		UnityEngine.Debug.Log("size = " + list.Count);
		return workInfo;
	}

	public static int GetLearnLvlByXueLi(XueLiType xueli, int schoollvl, float kewailvl)
	{
		int num = 0;
		int num2 = (int)xueli;
		for (int i = 0; i < num2; i++)
		{
			SchoolType schoolT = (SchoolType)i;
			int schoolLearnLvlMax = PeopleInfoEnum.GetSchoolLearnLvlMax(schoolT);
			float num3 = 0f;
			float num4 = 0f;
			float kewailevel = 0.5f;
			SchoolInfo.GetSchoolLearnRate(schoolT, schoollvl, ref num3, ref kewailevel);
			// For each school stage below the given education, the taught share of that stage's
			// max level is added. An extra part, scaled by kewailvl, is added from the untaught
			// share.
			num += (int)((float)schoolLearnLvlMax * num3 * kewailevel);
			num4 = 1f - num3;
			num += (int)((float)schoolLearnLvlMax * num4 * kewailevel * kewailvl);
		}
		return num;
	}

	public static int TogetherChild(PeopleInfo peo0, PeopleInfo peo1, List<CellDataInfo> togertherlist)
	{
		List<CellDataInfo> list = new List<CellDataInfo>();
		peo0.GetChildrenList(ref list, false);
		List<CellDataInfo> list2 = new List<CellDataInfo>();
		peo1.GetChildrenList(ref list2, false);
		for (int i = 0; i < list.Count; i++)
		{
			PeopleInfo peopleInfo = (PeopleInfo)list[i];
			for (int j = 0; j < list2.Count; j++)
			{
				PeopleInfo peopleInfo2 = (PeopleInfo)list2[j];
				if (peopleInfo.PeoPleID == peopleInfo2.PeoPleID)
				{
					togertherlist.Add(peopleInfo2);
				}
			}
		}
		return togertherlist.Count;
	}

	public static void LingYangChild(PeopleInfo whoPeo, PeopleInfo targetPeo)
	{
		bool sex = whoPeo.Sex;
		PeopleInfo peopleInfo = whoPeo.Spouse();
		targetPeo.IsActive = true;
		targetPeo.IsPlayerFamily = true;
		whoPeo.AddChildren(targetPeo);
		if (sex)
		{
			targetPeo.FatherID = 0;
			targetPeo.MotherID = whoPeo.PeoPleID;
			if (peopleInfo != null)
			{
				targetPeo.FatherID = peopleInfo.PeoPleID;
				peopleInfo.AddChildren(targetPeo);
			}
		}
		else
		{
			targetPeo.FatherID = whoPeo.PeoPleID;
			targetPeo.MotherID = 0;
			if (peopleInfo != null)
			{
				targetPeo.MotherID = peopleInfo.PeoPleID;
				peopleInfo.AddChildren(targetPeo);
			}
		}
	}

	public static void LiHun(PeopleInfo peo0, PeopleInfo peo1, ref string resultstr)
	{
		PeopleInfo peopleInfo = peo0;
		PeopleInfo peopleInfo2 = peo1;
		if (peo0.Sex)
		{
			peopleInfo = peo1;
			peopleInfo2 = peo0;
		}
		BigInteger deposit = peopleInfo.Deposit;
		BigInteger deposit2 = peopleInfo2.Deposit;
		BigInteger bigInteger = deposit + deposit2;
		BigInteger b = bigInteger / 2;
		List<FangChanInfo> list = new List<FangChanInfo>();
		List<FangChanInfo> list2 = new List<FangChanInfo>();
		BigInteger bigInteger2 = 0L;
		for (int i = 0; i < list.Count; i++)
		{
			FangChanInfo fangChanInfo = list[i];
			bigInteger2 += fangChanInfo.GetSellPrice();
		}
		BigInteger bigInteger3 = 0L;
		for (int j = 0; j < list2.Count; j++)
		{
			FangChanInfo fangChanInfo2 = list2[j];
			bigInteger3 += fangChanInfo2.GetSellPrice();
		}
		BigInteger bigInteger4 = bigInteger2 + bigInteger3;
		BigInteger b2 = bigInteger4 / 2;
		BigInteger bigInteger5 = b + b2;
		// After the divorce, both partners hold half of the combined deposits plus half of the
		// property value added together.
		peopleInfo.SetInitDeposit(bigInteger5);
		peopleInfo2.SetInitDeposit(bigInteger5);
		int cof = peopleInfo.GetCof(peopleInfo2);
		// Affection drops by 100 each way.
		peopleInfo.AddCof(peopleInfo2, -100);
		peopleInfo2.AddCof(peopleInfo, -100);
		List<CellDataInfo> list3 = new List<CellDataInfo>();
		FamilyManager.TogetherChild(peopleInfo, peopleInfo2, list3);
		List<PeopleInfo> list4 = new List<PeopleInfo>();
		List<PeopleInfo> list5 = new List<PeopleInfo>();
		for (int k = 0; k < list3.Count; k++)
		{
			PeopleInfo peopleInfo3 = (PeopleInfo)list3[k];
			// Shared children alternate between parents by list order. Even positions follow the
			// father (1) and odd positions the mother (2), and each child is then removed from the
			// other parent.
			if (k % 2 == 0)
			{
				peopleInfo3.FollowID = 1;
				list4.Add(peopleInfo3);
			}
			else
			{
				peopleInfo3.FollowID = 2;
				list5.Add(peopleInfo3);
			}
		}
		string str = LgManager.GetTimeInfo(Game.GameDataManager.Day);
		string str2 = LgManager.GetKeyValue(LgManager.GetLgById(182), GlobaleData.MoneySplit(bigInteger.ToString()));
		string str3 = LgManager.GetKeyValue(LgManager.GetLgById(183), GlobaleData.MoneySplit(bigInteger4.ToString()));
		string str4 = LgManager.GetLgById(184);
		string str5 = LgManager.GetKeyValue(LgManager.GetLgById(185), GlobaleData.MoneySplit(bigInteger5.ToString()));
		string str6 = string.Format(LgManager.GetLgById(186), list4.Count, list5.Count);
		resultstr = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}", new object[]
		{
			str,
			str2,
			str3,
			str4,
			str5,
			str6
		});
		for (int l = 0; l < list4.Count; l++)
		{
			peopleInfo2.RemoveChild(list4[l].PeoPleID);
		}
		for (int m = 0; m < list5.Count; m++)
		{
			peopleInfo.RemoveChild(list5[m].PeoPleID);
		}
		peopleInfo.SpouseID = 0;
		peopleInfo2.SpouseID = 0;
	}

	public static void JieHun(PeopleInfo peo0, PeopleInfo peo1, int marrytime)
	{
		// A marry time of 0 means today.
		if (marrytime == 0)
		{
			marrytime = Game.GameDataManager.Day;
		}
		PeopleInfo peopleInfo = peo0;
		PeopleInfo peopleInfo2 = peo1;
		if (peo0.Sex)
		{
			peopleInfo = peo1;
			peopleInfo2 = peo0;
		}
		peopleInfo.AddSpouse(peopleInfo2);
		peopleInfo.MarryTime = marrytime;
		peopleInfo.SpouseID = peopleInfo2.PeoPleID;
		peopleInfo.AddOppositeSex(peopleInfo2);
		peopleInfo.RemoveLover(peopleInfo2.PeoPleID);
		peopleInfo2.AddSpouse(peopleInfo);
		peopleInfo2.MarryTime = marrytime;
		peopleInfo2.SpouseID = peopleInfo.PeoPleID;
		peopleInfo2.AddOppositeSex(peopleInfo);
		peopleInfo2.RemoveLover(peopleInfo.PeoPleID);
		List<CellDataInfo> list = new List<CellDataInfo>();
		peopleInfo.GetChildrenList(ref list, false);
		for (int i = 0; i < list.Count; i++)
		{
			PeopleInfo peopleInfo3 = (PeopleInfo)list[i];
			// The husband's children with no mother are given the wife as mother, and the reverse
			// in the next loop. This is how adopted children gain a second parent.
			if (peopleInfo3.MotherID == 0)
			{
				peopleInfo3.MotherID = peopleInfo2.PeoPleID;
				peopleInfo2.AddChildren(peopleInfo3);
			}
		}
		List<CellDataInfo> list2 = new List<CellDataInfo>();
		peopleInfo2.GetChildrenList(ref list2, false);
		for (int j = 0; j < list2.Count; j++)
		{
			PeopleInfo peopleInfo4 = (PeopleInfo)list2[j];
			if (peopleInfo4.FatherID == 0)
			{
				peopleInfo4.FatherID = peopleInfo.PeoPleID;
				peopleInfo.AddChildren(peopleInfo4);
			}
		}
	}

	public static void FenShou(PeopleInfo peo0, PeopleInfo peo1)
	{
		PeopleInfo peopleInfo = peo0;
		PeopleInfo peopleInfo2 = peo1;
		if (peo0.Sex)
		{
			peopleInfo = peo1;
			peopleInfo2 = peo0;
		}
		peopleInfo.RemoveLover(peopleInfo2.PeoPleID);
		peopleInfo2.RemoveLover(peopleInfo.PeoPleID);
		// A breakup costs 80 affection each way.
		peopleInfo.AddCof(peopleInfo2, -80);
		peopleInfo2.AddCof(peopleInfo, -80);
	}

	public static bool Qinmi(PeopleInfo peo0, PeopleInfo peo1, int day)
	{
		PeopleInfo peopleInfo = peo0;
		PeopleInfo peopleInfo2 = peo1;
		if (peo0.Sex)
		{
			peopleInfo = peo1;
			peopleInfo2 = peo0;
		}
		if (!peopleInfo2.Sex)
		{
			return false;
		}
		int adultAge = GlobaleData.GetAdultAge();
		if (peopleInfo.Age() < adultAge || peopleInfo2.Age() < adultAge)
		{
			return false;
		}
		// No new pregnancy can start while one is already in progress.
		if (peopleInfo2.IsHuaiYun())
		{
			return false;
		}
		if (FamilyManager.IsCanBitrh(peopleInfo, peopleInfo2, day))
		{
			// Pregnancy is recorded to start between 0 and 28 days from today.
			peopleInfo2.HuaiYunEvent(peopleInfo, Game.GameDataManager.Day + UnityEngine.Random.Range(0, 29));
			return true;
		}
		return false;
	}

	public void BiaoBai(PeopleInfo peo0, PeopleInfo peo1)
	{
		PeopleInfo peopleInfo = peo0;
		PeopleInfo peopleInfo2 = peo1;
		if (peo0.Sex)
		{
			peopleInfo = peo1;
			peopleInfo2 = peo0;
		}
		peopleInfo.AddLovers(peopleInfo2.PeoPleID);
		peopleInfo2.AddLovers(peopleInfo.PeoPleID);
	}

	public static PeopleInfo BirthChild(PeopleInfo info0, PeopleInfo info1, int dateofbirth)
	{
		PeopleInfo peopleInfo = info0;
		PeopleInfo peopleInfo2 = info1;
		if (info0.Sex)
		{
			peopleInfo = info1;
			peopleInfo2 = info0;
		}
		return peopleInfo2.DirBirthChild(peopleInfo, dateofbirth);
	}

	public string Save()
	{
		// isshowschool is always written as 0.
		string arg = string.Format("root=\"{0}\" self=\"{1}\" tili=\"{2}\" addtiliday=\"{3}\" isshowschool=\"{4}\"  isopenedlingyang=\"{5}\" > ", new object[]
		{
			this.rootinfoKey,
			this.selfInfoKey,
			this.tili,
			this.addtiliday,
			0,
			this.IsHaveOpenedLingYang ? 1 : 0
		});
		string text = string.Empty;
		for (int i = 0; i < this.yundonglist.Count; i++)
		{
			text = string.Format("{0}\n{1}", text, this.yundonglist[i].Save());
		}
		string arg2 = string.Format("<yundonglist>{0}\n</yundonglist>", text);
		string text2 = string.Empty;
		for (int j = 0; j < this.geneinfolist.Count; j++)
		{
			text2 = string.Format("{0}\n{1}", text2, this.geneinfolist[j].Save());
		}
		string arg3 = string.Format("<genelist>{0}\n</genelist>", text2);
		string text3 = string.Empty;
		for (int k = 0; k < this.fangchanList.Count; k++)
		{
			text3 = string.Format("{0}\n{1}", text3, this.fangchanList[k].Save());
		}
		string arg4 = string.Format("<fangchanlist>{0}\n</fangchanlist>", text3);
		string text4 = string.Empty;
		for (int l = 0; l < this.produceinfolist.Count; l++)
		{
			text4 = string.Format("{0}\n{1}", text4, this.produceinfolist[l].Save());
		}
		string arg5 = string.Format("<producelist>{0}\n</producelist>", text4);
		string text5 = string.Empty;
		for (int m = 0; m < this.playerWorklist.Count; m++)
		{
			text5 = string.Format("{0}\n{1}", text5, this.playerWorklist[m].Save());
		}
		string arg6 = string.Format("<playerworklist>{0}\n</playerworklist>", text5);
		string arg7 = PeopleInfo.ListToString("lingyanglist", this.lingyanglist);
		string arg8 = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}", new object[]
		{
			arg2,
			arg3,
			arg4,
			arg5,
			arg6,
			arg7
		});
		return string.Format("<family {0}\n{1}\n</family>", arg, arg8);
	}

	public void Open(XmlElement peoElm)
	{
		this.rootinfoKey = int.Parse(peoElm.GetAttribute("root"));
		this.selfInfoKey = int.Parse(peoElm.GetAttribute("self"));
		PeoPleManager peopleM = Game.GameDataManager.PeopleM;
		// Requires the people manager to be loaded first, because parents and self are resolved by
		// key here.
		this.ChangeSelfInfoKey(peopleM.GetPeopleInfo(this.selfInfoKey));
		this.tili = int.Parse(peoElm.GetAttribute("tili"));
		this.addtiliday = int.Parse(peoElm.GetAttribute("addtiliday"));
		this.IsHaveOpenedLingYang = (int.Parse(peoElm.GetAttribute("isopenedlingyang")) == 1);
		this.yundonglist.Clear();
		// Every child node is cast to XmlElement, so comments or text inside these lists would
		// throw.
		XmlNodeList xmlNodeList = peoElm.SelectSingleNode("yundonglist").ChildNodes;
		foreach (XmlElement xmlElement in xmlNodeList)
		{
			YunDongInfo yunDongInfo = new YunDongInfo();
			yunDongInfo.Open(xmlElement);
			this.yundonglist.Add(yunDongInfo);
		}
		this.geneinfolist.Clear();
		XmlNodeList xmlNodeList2 = peoElm.SelectSingleNode("genelist").ChildNodes;
		foreach (XmlElement xmlElement2 in xmlNodeList2)
		{
			GeneInfo geneInfo = new GeneInfo();
			geneInfo.Open(xmlElement2);
			this.geneinfolist.Add(geneInfo);
		}
		this.fangchanList.Clear();
		XmlNodeList xmlNodeList3 = peoElm.SelectSingleNode("fangchanlist").ChildNodes;
		foreach (XmlElement xmlElement3 in xmlNodeList3)
		{
			FangChanInfo fangChanInfo = new FangChanInfo();
			fangChanInfo.Open(xmlElement3);
			this.fangchanList.Add(fangChanInfo);
		}
		this.produceinfolist.Clear();
		XmlNodeList xmlNodeList4 = peoElm.SelectSingleNode("producelist").ChildNodes;
		foreach (XmlElement xmlElement4 in xmlNodeList4)
		{
			ProduceInfo produceInfo = new ProduceInfo();
			produceInfo.Open(xmlElement4);
			this.produceinfolist.Add(produceInfo);
		}
		this.playerWorklist.Clear();
		XmlNodeList xmlNodeList5 = peoElm.SelectSingleNode("playerworklist").ChildNodes;
		foreach (XmlElement xmlElement5 in xmlNodeList5)
		{
			WorkInfo workInfo = new WorkInfo();
			workInfo.Open(xmlElement5);
			this.playerWorklist.Add(workInfo);
		}
		PeopleInfo.StringToList(peoElm.SelectSingleNode("lingyanglist"), ref this.lingyanglist);
	}

	private int rootinfoKey;

	private int selfInfoKey;

	private PeopleInfo fatherInfo;

	private PeopleInfo motherInfo;

	private int tili;

	private int addtiliday;

	private List<YunDongInfo> yundonglist = new List<YunDongInfo>();

	private List<GeneInfo> geneinfolist = new List<GeneInfo>();

	private List<FangChanInfo> fangchanList = new List<FangChanInfo>();

	private List<ProduceInfo> produceinfolist = new List<ProduceInfo>();

	private List<int> lingyanglist = new List<int>();

	private List<WorkInfo> playerWorklist = new List<WorkInfo>();
}
