/*
 * Holds one player's family state and static helpers for kinship, money, jobs and births. The
 * instance caches the player's own, father's and mother's records and keeps per-player lists of
 * YunDong, gene, FangChan, produce, job-offer and lingyang entries. Save writes these to a family
 * XML element and Open reads them back. The Get...List methods fill a UI cell list with one cell
 * per type value, using the owned entry when there is one and a fresh placeholder otherwise. Many
 * methods reseed the shared Unity random state through GlobaleData.ResetRandSeed, so the order of
 * calls changes every later random result.
 */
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

	/// <summary>
	/// Replaces the key, the cached self record and both cached parents together, so the parent
	/// fields always match the current self record. Open calls this after reading the self id.
	/// </summary>
	public void ChangeSelfInfoKey(PeopleInfo newselfInfo)
	{
		this.selfInfoKey = newselfInfo.PeoPleID;
		this.SelfInfo = newselfInfo;
		this.fatherInfo = this.SelfInfo.Father();
		this.motherInfo = this.SelfInfo.Mother();
	}

	/// <summary>
	/// Set the first time the lingyang list is requested while it is empty. Once set,
	/// JiDuEndSettlementt grows or trims that list each settlement, and Save writes it as
	/// isopenedlingyang.
	/// </summary>
	public bool IsHaveOpenedLingYang { get; set; }

	/// <summary>
	/// Linear search by type. When the type is not owned, it returns a new entry with only the type
	/// set, so the result is never null. Changes to that entry are not stored unless it is passed
	/// to AddYunDongInfo.
	/// </summary>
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
		return new YunDongInfo
		{
			YundongType = type
		};
	}

	/// <summary>
	/// Appends, without clearing, one cell per type value from YunDongType_paobu up to but not
	/// including 8, in type order. Entries the caller already had in datalist are kept.
	/// </summary>
	public void GetYunDongList(ref List<CellDataInfo> datalist)
	{
		for (YunDongType yunDongType = YunDongType.YunDongType_paobu; yunDongType < (YunDongType)8; yunDongType++)
		{
			YunDongInfo yunDongInfo = null;
			for (int i = 0; i < this.yundonglist.Count; i++)
			{
				YunDongInfo owned = this.yundonglist[i];
				if (owned.YundongType == yunDongType)
				{
					yunDongInfo = owned;
					break;
				}
			}
			// A type that is not owned still gets a cell, a placeholder with only its type set.
			if (yunDongInfo == null)
			{
				YunDongInfo placeholder = new YunDongInfo();
				placeholder.YundongType = yunDongType;
				datalist.Add(placeholder);
			}
			else
			{
				datalist.Add(yunDongInfo);
			}
		}
	}

	/// <summary>
	/// Keeps at most one entry per type. Adding a type that is already owned is ignored, so the
	/// first entry added for that type stays.
	/// </summary>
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

	/// <summary>
	/// Same pattern as GetYunDongList, for type values below 17. Placeholders are marked IsUnLock
	/// false.
	/// </summary>
	public void GetGeneList(ref List<CellDataInfo> datalist)
	{
		for (GeneType geneType = GeneType.GeneType_qs; geneType < (GeneType)17; geneType++)
		{
			GeneInfo geneInfo = null;
			for (int i = 0; i < this.geneinfolist.Count; i++)
			{
				GeneInfo owned = this.geneinfolist[i];
				if (owned.Genetype == geneType)
				{
					geneInfo = owned;
					break;
				}
			}
			if (geneInfo == null)
			{
				GeneInfo placeholder = new GeneInfo();
				placeholder.Genetype = geneType;
				placeholder.IsUnLock = false;
				datalist.Add(placeholder);
			}
			else
			{
				datalist.Add(geneInfo);
			}
		}
	}

	/// <summary>
	/// Duplicate types are ignored, as in AddYunDongInfo.
	/// </summary>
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

	/// <summary>
	/// Unlike GetYungDongInfo, this returns null when the type is not owned.
	/// </summary>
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

	/// <summary>
	/// Gate for actions that need a usable self record. When istips is set, a failed check also
	/// shows the localized error text with id 416.
	/// </summary>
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

	/// <summary>
	/// Same pattern as GetYunDongList, for FangChan type values below 18.
	/// </summary>
	public void GetFangChanList(ref List<CellDataInfo> datalist)
	{
		for (FangChanType fangChanType = FangChanType.FangChanType_taoyi; fangChanType < (FangChanType)18; fangChanType++)
		{
			FangChanInfo fangChanInfo = null;
			for (int i = 0; i < this.fangchanList.Count; i++)
			{
				FangChanInfo owned = this.fangchanList[i];
				if (owned.FangchanType == fangChanType)
				{
					fangChanInfo = owned;
					break;
				}
			}
			if (fangChanInfo == null)
			{
				FangChanInfo placeholder = new FangChanInfo();
				placeholder.FangchanType = fangChanType;
				datalist.Add(placeholder);
			}
			else
			{
				datalist.Add(fangChanInfo);
			}
		}
	}

	/// <summary>
	/// Refuses a type that is already owned. Otherwise it stamps the current sell price as BuyPrice
	/// and the current game day as BuyDate, then stores the passed object itself.
	/// </summary>
	public bool BuyFangChan(FangChanInfo info)
	{
		for (int i = 0; i < this.fangchanList.Count; i++)
		{
			if (this.fangchanList[i].FangchanType == info.FangchanType)
			{
				return false;
			}
		}
		info.BuyPrice = info.GetSellPrice();
		info.BuyDate = Game.GameDataManager.Day;
		this.AddFangChanInfo(info);
		return true;
	}

	/// <summary>
	/// Matches by type, not by reference. The passed info has its price and date cleared, and the
	/// stored entry of that type is removed. Returns false when the type is not owned.
	/// </summary>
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

	/// <summary>
	/// Private, so entries reach this list only through BuyFangChan or Open.
	/// </summary>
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

	/// <summary>
	/// Same pattern as GetYunDongList, for produce type values below 10.
	/// </summary>
	public void GetProduceList(ref List<CellDataInfo> datalist)
	{
		for (ProduceType produceType = ProduceType.ProduceType_0; produceType < (ProduceType)10; produceType++)
		{
			ProduceInfo produceInfo = null;
			for (int i = 0; i < this.produceinfolist.Count; i++)
			{
				ProduceInfo owned = this.produceinfolist[i];
				if (owned.Producetype == produceType)
				{
					produceInfo = owned;
					break;
				}
			}
			if (produceInfo == null)
			{
				ProduceInfo placeholder = new ProduceInfo();
				placeholder.Producetype = produceType;
				datalist.Add(placeholder);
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

	/// <summary>
	/// Generates the list lazily, only when it is empty and has never been opened, so a list
	/// emptied later is not refilled here. Stored ids are resolved through the people manager each
	/// time this is called.
	/// </summary>
	public void GetLingYangList(ref List<CellDataInfo> datalist)
	{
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

	/// <summary>
	/// Removes each listed person from the people manager as well as clearing the id list, so the
	/// generated records do not stay behind.
	/// </summary>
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
	/// Drops only the first matching id. The person stays in the people manager.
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
			// Age() is read on each call, so which child counts as 5 or older depends on the
			// current day.
			if (5 <= peopleInfo.Age())
			{
				peopleM.RemovePeoPle(peopleInfo.PeoPleID);
				this.lingyanglist.RemoveAt(i);
				return;
			}
		}
		// Reached only when no listed child is 5 or older. An empty list leaves nothing to remove.
		int count = this.lingyanglist.Count;
		if (count == 0)
		{
			return;
		}
		// Integer Range excludes its maximum, so index runs from 0 to count-1.
		int index = UnityEngine.Random.Range(0, count);
		peopleM.RemovePeoPle(this.lingyanglist[index]);
		this.lingyanglist.RemoveAt(index);
	}

	/// <summary>
	/// Creates one random person and appends its id. It does not reseed on its own, so a batch
	/// inside RefreshLingYangList shares one seeded sequence.
	/// </summary>
	private void CreateLingYangCHild()
	{
		PeoPleManager peopleM = Game.GameDataManager.PeopleM;
		int day = Game.GameDataManager.Day;
		PeopleInfo peopleInfo = peopleM.GeneralPeopleInfo(false);
		// Range(0, 2) yields 0 or 1, an even split. Elsewhere in this class the Sex-true partner
		// is the one who gives birth.
		peopleInfo.Sex = (UnityEngine.Random.Range(0, 2) == 1);
		peopleInfo.SurnameId = PeopleName.RandomSurName();
		peopleInfo.NameId = PeopleName.RandomName(peopleInfo.Sex);
		// The birth date falls 0 to 2 whole years before today, then a further RandomBirthday()
		// days earlier. For example, a roll of 2 gives an offset of -(2*YearNum + birthday) days.
		peopleInfo.DateOfBirth = GlobaleData.GetDaysByOffset(day, -(UnityEngine.Random.Range(0, 3) * GlobaleData.YearNum + PeopleInfoEnum.RandomBirthday()));
		peopleInfo.XueLi = XueLiType.XueLi_null;
		// The child's place copies the player's, with a 10 percent chance of a random place
		// instead.
		peopleInfo.PlaceType = this.SelfInfo.PlaceType;
		if (UnityEngine.Random.Range(0, 100) < 10)
		{
			peopleInfo.PlaceType = PeopleInfoEnum.RandomPlace();
		}
		// Sets seven attributes, indices 0 to 6. Each is 20 to 39, with a 5 percent chance of 40
		// to 89 instead.
		for (int i = 0; i < 7; i++)
		{
			PeoAttr peoAttr = (PeoAttr)i;
			int attrValue = UnityEngine.Random.Range(20, 40);
			if (UnityEngine.Random.Range(0, 100) < 5)
			{
				attrValue = UnityEngine.Random.Range(40, 90);
			}
			peopleInfo.SetPeoAttr(peoAttr, attrValue);
		}
		this.lingyanglist.Add(peopleInfo.PeoPleID);
	}

	/// <summary>
	/// Replaces the whole list. The old children are deleted from the people manager first, then 4
	/// to 6 new ones are made, since Range(4, 7) excludes 7.
	/// </summary>
	public void RefreshLingYangList()
	{
		this.DelAllLingYanChild();
		// Reseeds the global Unity random state from the clock, which affects every later Random
		// call as well.
		GlobaleData.ResetRandSeed();
		int childCount = UnityEngine.Random.Range(4, 7);
		for (int i = 0; i < childCount; i++)
		{
			this.CreateLingYangCHild();
		}
	}

	/// <summary>
	/// Builds the offers on first use from the self record's work level. A non-empty list is
	/// returned as it is until RefreshPlayerWorkList runs again.
	/// </summary>
	public void GetWorkList(ref List<CellDataInfo> datalist)
	{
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

	/// <summary>
	/// Makes one offer per work type below 33. Each level is drawn from curlvl-2 to curlvl+2,
	/// clamped to 0 and to the maximum work level. Example: curlvl 1 with a maximum of 10 gives
	/// minLvl 0 and maxLvl 4, so levels 0 to 3.
	/// </summary>
	public void RefreshPlayerWorkList(int curlvl)
	{
		this.playerWorklist.Clear();
		// Reseeding both before and after means draws made after this method do not continue the
		// sequence used for the offers.
		GlobaleData.ResetRandSeed();
		int workMaxLvl = PeopleInfoEnum.GetWorkMaxLvl();
		int minLvl = curlvl - 2;
		minLvl = Mathf.Max(0, minLvl);
		int maxLvl = curlvl + 3;
		maxLvl = Mathf.Min(workMaxLvl, maxLvl);
		for (WorkType workType = WorkType.WorkType_chushi; workType < (WorkType)33; workType++)
		{
			WorkInfo workInfo = new WorkInfo();
			workInfo.Worktype = workType;
			workInfo.SetUseLvl(UnityEngine.Random.Range(minLvl, maxLvl));
			// Each offer keeps its own seed, from 100 to 9999999, and it is saved with the offer.
			workInfo.Seed = UnityEngine.Random.Range(100, 10000000);
			this.playerWorklist.Add(workInfo);
		}
		GlobaleData.ResetRandSeed();
	}

	/// <summary>
	/// Static. Appends, without clearing, one offer per work type from WorkType_chushi up to and
	/// including value 24, all at the given level. It reseeds first, so each call in FindWork's
	/// loop starts from a fresh seed.
	/// </summary>
	public static void GeneralWorkList(int lvl, ref List<WorkInfo> worklist)
	{
		GlobaleData.ResetRandSeed();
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

	/// <summary>
	/// Refills TiLi to the current maximum at the start of a JiDu settlement.
	/// </summary>
	public void JiDuBeginSettlement()
	{
		this.TiLi = GlobaleData.GetTiLiMax();
	}

	/// <summary>
	/// Settles only the unlocked gene and produce entries. Then, if the self record is usable, it
	/// may lower Cof from close contacts toward the player. If the lingyang list was ever opened,
	/// it also grows or trims that list.
	/// </summary>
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
			// Gathers the spouse, opposite-sex contacts and both parents into one list. IsCanUse
			// then filters out any that cannot be used before anything changes.
			List<CellDataInfo> list = new List<CellDataInfo>();
			list.Add(this.SelfInfo.Spouse());
			this.SelfInfo.GetOppositeSexList(ref list);
			list.Add(this.SelfInfo.Father());
			list.Add(this.SelfInfo.Mother());
			int spouseID = this.SelfInfo.SpouseID;
			List<PeopleInfo> usable = new List<PeopleInfo>();
			for (int i = 0; i < list.Count; i++)
			{
				PeopleInfo peopleInfo = (PeopleInfo)list[i];
				if (PeopleInfo.IsCanUse(peopleInfo))
				{
					usable.Add(peopleInfo);
				}
			}
			for (int j = 0; j < usable.Count; j++)
			{
				PeopleInfo contact = usable[j];
				int cof = contact.GetCof(this.SelfInfo);
				// Only contacts whose Cof toward the player is positive can lose it.
				if (0 < cof)
				{
					// Drop chance per settlement: 20 percent for the spouse, 30 for other contacts
					// and 18 for a parent. The parent check runs last, so it wins. A separate roll
					// of exactly 88 out of 0 to 99 costs another 2.
					int dropChance = 20;
					if (spouseID != contact.PeoPleID)
					{
						dropChance = 30;
					}
					if (contact.PeoPleID == this.SelfInfo.FatherID || contact.PeoPleID == this.SelfInfo.MotherID)
					{
						dropChance = 18;
					}
					if (UnityEngine.Random.Range(0, 100) < dropChance)
					{
						contact.AddCof(this.SelfInfo, -2);
					}
					if (UnityEngine.Random.Range(0, 100) == 88)
					{
						contact.AddCof(this.SelfInfo, -2);
					}
				}
			}
			// An empty list gets one new child. Otherwise a coin flip adds a child while there are
			// fewer than 10. When the flip fails, or the list already holds 10 or more, one child
			// is removed. Example: count 10 with flip 1 adds none and removes one.
			if (this.IsHaveOpenedLingYang)
			{
				int count = this.lingyanglist.Count;
				if (count == 0)
				{
					this.CreateLingYangCHild();
				}
				else
				{
					bool addChild = UnityEngine.Random.Range(0, 2) == 1;
					if (addChild && count < 10)
					{
						this.CreateLingYangCHild();
					}
					if (10 <= count)
					{
						addChild = false;
					}
					if (!addChild)
					{
						this.RandDelOneLingYangChild();
					}
				}
			}
		}
	}

	/// <summary>
	/// True when the stored addtiliday falls in a different year or month from today, so an
	/// addition is allowed once per calendar month. Callers record the day through SetAddTiLiTime.
	/// </summary>
	public bool IsCanAddTiLi()
	{
		TimeInfo lastAddTime = GlobaleData.GetTimeInfo(this.addtiliday);
		TimeInfo today = Game.GameDataManager.GetTimeInfo();
		return lastAddTime.year != today.year || lastAddTime.month != today.month;
	}

	public void SetAddTiLiTime(int day)
	{
		this.addtiliday = day;
	}

	/// <summary>
	/// Assigned only by ChangeSelfInfoKey and GeneralBaseInfo.
	/// </summary>
	public PeopleInfo SelfInfo { get; private set; }

	/// <summary>
	/// rootinfoKey is set to the father's id in GeneralBaseInfo and restored from the root
	/// attribute in Open.
	/// </summary>
	public PeopleInfo GetRootPeopleInfo()
	{
		return Game.GameDataManager.PeopleM.GetPeopleInfo(this.rootinfoKey);
	}

	/// <summary>
	/// The setter caps the value at GlobaleData.GetTiLiMax(). There is no lower bound.
	/// </summary>
	public int TiLi
	{
		get
		{
			return this.tili;
		}
		set
		{
			this.tili = value;
			this.tili = Mathf.Min(GlobaleData.GetTiLiMax(), this.tili);
		}
	}

	/// <summary>
	/// Average Cof toward the player from the parents that FollowID selects, clamped to 0 to 100.
	/// FollowID 0 counts both usable parents, 1 only the father, and any other value only the
	/// mother. Example: 60 and 81 give 141/2 = 70 by integer division. Returns 0 when no counted
	/// parent is usable.
	/// </summary>
	public int GetParentsCofMid()
	{
		int followID = this.SelfInfo.FollowID;
		int parentCount = 0;
		int cofSum = 0;
		if (followID == 0)
		{
			if (PeopleInfo.IsCanUse(this.fatherInfo))
			{
				parentCount++;
				cofSum += this.fatherInfo.GetCof(this.SelfInfo);
			}
			if (PeopleInfo.IsCanUse(this.motherInfo))
			{
				parentCount++;
				cofSum += this.motherInfo.GetCof(this.SelfInfo);
			}
		}
		else if (followID == 1)
		{
			if (PeopleInfo.IsCanUse(this.fatherInfo))
			{
				parentCount++;
				cofSum += this.fatherInfo.GetCof(this.SelfInfo);
			}
		}
		else if (PeopleInfo.IsCanUse(this.motherInfo))
		{
			parentCount++;
			cofSum += this.motherInfo.GetCof(this.SelfInfo);
		}
		if (parentCount == 0)
		{
			return 0;
		}
		int cofMid = cofSum / parentCount;
		cofMid = Mathf.Max(0, cofMid);
		cofMid = Mathf.Min(100, cofMid);
		return cofMid;
	}

	/// <summary>
	/// Parents come from GetParentsList with ishandleDead false, so dead parents' deposits are
	/// included. The sum is a BigInteger, so it cannot overflow.
	/// </summary>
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

	/// <summary>
	/// Passes ishandleDead true, so dead parents are skipped. Wages are summed into a long.
	/// </summary>
	public long GetParentsMonthWages()
	{
		List<PeopleInfo> list = new List<PeopleInfo>();
		FamilyManager.GetParentsList(ref list, this.SelfInfo, true);
		long wages = 0L;
		for (int i = 0; i < list.Count; i++)
		{
			wages += list[i].GetWages();
		}
		return wages;
	}

	public BigInteger GetSelfDeposit()
	{
		return this.SelfInfo.Deposit;
	}

	/// <summary>
	/// A zero amount passes without reading any deposits. Otherwise the combined parents' deposit
	/// is compared, and on failure with isTips set, text id 46 is shown.
	/// </summary>
	public bool ParentsDespotIsEnough(BigInteger m, bool isTips)
	{
		if (m == 0)
		{
			return true;
		}
		bool isEnough = this.GetParentsDespit() >= m;
		if (!isEnough && isTips)
		{
			Game.Instance.LogTextUI.Show(LgManager.GetLgById(46), LogType.LogType_error);
		}
		return isEnough;
	}

	/// <summary>
	/// Same as ParentsDespotIsEnough, but for the player's own deposit and error text id 91.
	/// </summary>
	public bool SelfDespotIsEnough(BigInteger m, bool isTips)
	{
		if (m == 0)
		{
			return true;
		}
		bool isEnough = this.GetSelfDeposit() >= m;
		if (!isEnough && isTips)
		{
			Game.Instance.LogTextUI.Show(LgManager.GetLgById(91), LogType.LogType_error);
		}
		return isEnough;
	}

	/// <summary>
	/// Siblings come from SelfInfo's parents, not owninfo's. The return value is brotherlist's
	/// total count, including entries it held before the call, or 0 when there are no parents.
	/// </summary>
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

	/// <summary>
	/// Splits v evenly among living parents using BigInteger division, which drops the remainder:
	/// 101 between two parents gives 50 each. With no living parent, nothing is paid.
	/// </summary>
	public void AddParentsMoney(BigInteger v, BillType type)
	{
		List<PeopleInfo> list = new List<PeopleInfo>();
		FamilyManager.GetParentsList(ref list, this.SelfInfo, true);
		int count = list.Count;
		for (int i = 0; i < count; i++)
		{
			PeopleInfo peopleInfo = list[i];
			peopleInfo.AddMoney(v / count, type);
		}
	}

	/// <summary>
	/// Uses the cached father. Does nothing when it is null.
	/// </summary>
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
	/// Appends, in order, the people counted as a person's parents and returns the list's total
	/// count. FollowID 0 gives father then mother. 1 gives the father and his current spouse. Any
	/// other value gives the mother and her current spouse, so after LiHun sets a child's FollowID,
	/// that parent's later spouse is counted.
	/// </summary>
	public static int GetParentsList(ref List<PeopleInfo> peolist, PeopleInfo info, bool ishandleDead = false)
	{
		int followID = info.FollowID;
		PeopleInfo father = info.Father();
		PeopleInfo mother = info.Mother();
		// Returns null for a missing person, and also for a dead person when skipDead is true.
		Func<PeopleInfo, bool, PeopleInfo> keepPeople = delegate(PeopleInfo peo, bool skipDead)
		{
			if (peo == null)
			{
				return null;
			}
			if (!skipDead)
			{
				return peo;
			}
			if (!peo.IsDead())
			{
				return peo;
			}
			return null;
		};
		if (followID == 0)
		{
			PeopleInfo keptFather = keepPeople(father, ishandleDead);
			if (keptFather != null)
			{
				peolist.Add(keptFather);
			}
			PeopleInfo keptMother = keepPeople(mother, ishandleDead);
			if (keptMother != null)
			{
				peolist.Add(keptMother);
			}
		}
		else if (followID == 1)
		{
			PeopleInfo keptFather = keepPeople(father, ishandleDead);
			if (keptFather != null)
			{
				peolist.Add(keptFather);
			}
			PeopleInfo fatherSpouse = keepPeople(father.Spouse(), ishandleDead);
			if (fatherSpouse != null)
			{
				peolist.Add(fatherSpouse);
			}
		}
		else
		{
			PeopleInfo keptMother = keepPeople(mother, ishandleDead);
			if (keptMother != null)
			{
				peolist.Add(keptMother);
			}
			PeopleInfo motherSpouse = keepPeople(mother.Spouse(), ishandleDead);
			if (motherSpouse != null)
			{
				peolist.Add(motherSpouse);
			}
		}
		return peolist.Count;
	}

	/// <summary>
	/// Clears four of the per-player lists. The gene and FangChan lists and the scalar fields are
	/// left unchanged.
	/// </summary>
	public void DelOldPlayerData()
	{
		this.lingyanglist.Clear();
		this.playerWorklist.Clear();
		this.yundonglist.Clear();
		this.produceinfolist.Clear();
	}

	/// <summary>
	/// Builds a new family for a player born on dateofbirth. It generates the father and mother,
	/// marries them, simulates earlier births, then has the player born last. It reseeds once at
	/// the start, but FindWork reseeds again partway through.
	/// </summary>
	public void GeneralBaseInfo(int dateofbirth)
	{
		this.DelOldPlayerData();
		GlobaleData.ResetRandSeed();
		UnityEngine.Debug.Log("init familyinfo");
		int day = Game.GameDataManager.Day;
		PeoPleManager peopleM = Game.GameDataManager.PeopleM;
		this.fatherInfo = peopleM.GeneralPeopleInfo(true);
		int minParentAge = 20;
		// The father is 20 to 49. The mother's age is drawn by NormalRand(fatherAge, 3) and
		// clamped to 20 to 55, so a father of 48 with a draw of 57 gives a mother of 55.
		int fatherAge = UnityEngine.Random.Range(minParentAge, 50);
		int motherAge = (int)GlobaleData.NormalRand(fatherAge, 3f);
		motherAge = Mathf.Max(minParentAge, motherAge);
		motherAge = Mathf.Min(55, motherAge);
		XueLiType fatherXueLi = XueLiType.XueLi_null;
		// Father's XueLi by roll: under 50 daxue, 50 to 74 gaozhong, 75 to 84 chuzhong, 85 to 91
		// xiaoxue, 92 to 96 youeryuan, and 97 to 99 stays XueLi_null.
		int roll = UnityEngine.Random.Range(0, 100);
		if (roll < 50)
		{
			fatherXueLi = XueLiType.XueLi_daxue;
		}
		else if (roll < 75)
		{
			fatherXueLi = XueLiType.XueLi_gaozhong;
		}
		else if (roll < 85)
		{
			fatherXueLi = XueLiType.XueLi_chuzhong;
		}
		else if (roll < 92)
		{
			fatherXueLi = XueLiType.XueLi_xiaoxue;
		}
		else if (roll < 97)
		{
			fatherXueLi = XueLiType.XueLi_youeryuan;
		}
		// This uniform 0 to 5 value is kept only when the next roll is 95 or more. Under 70 takes
		// the father's value minus 1, floored at 0. From 70 to 87 copies it. From 88 to 94 takes
		// it plus 1, capped at 5.
		XueLiType motherXueLi = (XueLiType)UnityEngine.Random.Range(0, 6);
		roll = UnityEngine.Random.Range(0, 100);
		if (roll < 70)
		{
			int v = (int)(fatherXueLi - 1);
			v = Mathf.Max(0, v);
			motherXueLi = (XueLiType)v;
		}
		else if (roll < 88)
		{
			motherXueLi = fatherXueLi;
		}
		else if (roll < 95)
		{
			int v = (int)(fatherXueLi + 1);
			v = Mathf.Min(v, 5);
			motherXueLi = (XueLiType)v;
		}
		// Goes through the TiLi setter, so 100 is capped at the maximum.
		this.TiLi = 100;
		this.fatherInfo.IsFinishLearn = true;
		this.fatherInfo.Sex = false;
		this.fatherInfo.XueLi = fatherXueLi;
		this.fatherInfo.SetLearnLevel(FamilyManager.GetLearnLvlByXueLi(this.fatherInfo.XueLi, UnityEngine.Random.Range(0, PeopleInfoEnum.GetSchoolMaxLvl()), UnityEngine.Random.Range(0.1f, 0.4f)));
		for (int i = 0; i < 7; i++)
		{
			PeoAttr peoAttr = (PeoAttr)i;
			// With x the integer XueLi, each father attribute is drawn from 90+5x to 159+5x. For
			// example, x 4 gives 110 to 179. The mother's range below is 80+5x to 149+5x.
			int attrValue = UnityEngine.Random.Range(90 + (int)this.fatherInfo.XueLi * 5, 160 + (int)this.fatherInfo.XueLi * 5);
			this.fatherInfo.SetPeoAttr(peoAttr, attrValue);
		}
		this.fatherInfo.SurnameId = PeopleName.RandomSurName();
		this.fatherInfo.NameId = PeopleName.RandomName(this.fatherInfo.Sex);
		// The offset is -fatherAge*YearNum + RandomBirthday() days from today.
		this.fatherInfo.DateOfBirth = GlobaleData.GetDaysByOffset(day, -fatherAge * GlobaleData.YearNum + PeopleInfoEnum.RandomBirthday());
		this.fatherInfo.PlaceType = PeopleInfoEnum.RandomPlace();
		// FindWork must come before SetInitDespot, because the starting deposit is derived from
		// the wage of the job found.
		FamilyManager.FindWork(this.fatherInfo, false);
		FamilyManager.SetInitDespot(this.fatherInfo);
		this.fatherInfo.IsPlayerFamily = true;
		this.motherInfo = peopleM.GeneralPeopleInfo(true);
		this.motherInfo.IsFinishLearn = true;
		this.motherInfo.Sex = true;
		this.motherInfo.XueLi = motherXueLi;
		this.motherInfo.SetLearnLevel(FamilyManager.GetLearnLvlByXueLi(this.motherInfo.XueLi, UnityEngine.Random.Range(0, PeopleInfoEnum.GetSchoolMaxLvl()), UnityEngine.Random.Range(0.08f, 0.41f)));
		for (int j = 0; j < 7; j++)
		{
			PeoAttr peoAttr = (PeoAttr)j;
			int attrValue = UnityEngine.Random.Range(80 + (int)this.motherInfo.XueLi * 5, 150 + (int)this.motherInfo.XueLi * 5);
			this.motherInfo.SetPeoAttr(peoAttr, attrValue);
		}
		this.motherInfo.SurnameId = PeopleName.RandomSurName();
		this.motherInfo.NameId = PeopleName.RandomName(this.motherInfo.Sex);
		this.motherInfo.DateOfBirth = GlobaleData.GetDaysByOffset(day, -motherAge * GlobaleData.YearNum + PeopleInfoEnum.RandomBirthday());
		this.motherInfo.PlaceType = this.fatherInfo.PlaceType;
		FamilyManager.FindWork(this.motherInfo, false);
		FamilyManager.SetInitDespot(this.motherInfo);
		// This 15 percent re-roll of the mother's place runs after her job search, which used the
		// father's place.
		if (UnityEngine.Random.Range(0, 100) < 15)
		{
			this.motherInfo.PlaceType = PeopleInfoEnum.RandomPlace();
		}
		this.rootinfoKey = this.fatherInfo.PeoPleID;
		// Marriage comes no earlier than the day the younger parent is 19 years past birth, and no
		// later than one year before today. The Min keeps the result at or before yearBeforeToday
		// whatever Range returns.
		int marryAgeDays = (minParentAge - 1) * GlobaleData.YearNum;
		int earliestMarryDay = Mathf.Max(this.fatherInfo.DateOfBirth + marryAgeDays, this.motherInfo.DateOfBirth + marryAgeDays);
		int yearBeforeToday = day - GlobaleData.YearNum;
		int marryDay = UnityEngine.Random.Range(earliestMarryDay, yearBeforeToday);
		marryDay = Mathf.Min(yearBeforeToday, marryDay);
		FamilyManager.JieHun(this.fatherInfo, this.motherInfo, marryDay);
		// Simulates older siblings from 300 days after the wedding until a year before today. A
		// birth skips two years plus 30 to 179 days. A failed attempt waits a NormalRand(58, 3)
		// gap of at least 20 days.
		int tryDay = marryDay + 300;
		while (tryDay < yearBeforeToday)
		{
			if (FamilyManager.GetAutoBitrhChildWish(this.fatherInfo, this.motherInfo, tryDay))
			{
				FamilyManager.BirthChild(this.fatherInfo, this.motherInfo, tryDay);
				tryDay += UnityEngine.Random.Range(GlobaleData.YearNum * 2 + 30, GlobaleData.YearNum * 2 + 180);
			}
			else
			{
				int waitDays = (int)GlobaleData.NormalRand(58f, 3f);
				waitDays = Mathf.Max(20, waitDays);
				tryDay += waitDays;
			}
		}
		this.SelfInfo = FamilyManager.BirthChild(this.fatherInfo, this.motherInfo, dateofbirth);
		// The player starts with a deposit of 100 to 999.
		this.SelfInfo.SetInitDeposit(UnityEngine.Random.Range(100, 1000));
		this.selfInfoKey = this.SelfInfo.PeoPleID;
		// Each sibling, but not the player, is settled forward from birth by InitParentsChildData.
		List<CellDataInfo> list = new List<CellDataInfo>();
		this.fatherInfo.GetChildrenList(ref list, false);
		for (int k = 0; k < list.Count; k++)
		{
			PeopleInfo child = (PeopleInfo)list[k];
			if (child.PeoPleID != this.selfInfoKey)
			{
				this.InitParentsChildData(child);
			}
		}
	}

	/// <summary>
	/// Calls the child's JiDuEndSettlement on its birth day and every 90 days after, while the day
	/// is still before today. A child born 200 days ago is settled at 0, 90 and 180 days.
	/// </summary>
	private void InitParentsChildData(PeopleInfo child)
	{
		int day = Game.GameDataManager.Day;
		int jiduDays = 90;
		int settleDay = child.DateOfBirth;
		while (settleDay < day)
		{
			child.JiDuEndSettlement(settleDay);
			settleDay += jiduDays;
		}
	}

	/// <summary>
	/// Creates a person of the opposite Sex to targetinfo, links the two as lovers both ways, and
	/// sets a Cof near the confession limit. The birth date is within -3 to +2 years of the
	/// target's, since integer Range excludes 3, plus a birthday offset.
	/// </summary>
	public static PeopleInfo GeneralLover(PeopleInfo targetinfo)
	{
		XueLiType xueLiType = targetinfo.XueLi;
		PeopleInfo peopleInfo = Game.GameDataManager.PeopleM.GeneralPeopleInfo(true);
		peopleInfo.Sex = !targetinfo.Sex;
		peopleInfo.SurnameId = PeopleName.RandomSurName();
		peopleInfo.NameId = PeopleName.RandomName(peopleInfo.Sex);
		peopleInfo.PlaceType = PeopleInfoEnum.RandomPlace();
		peopleInfo.DateOfBirth = targetinfo.DateOfBirth + UnityEngine.Random.Range(-3, 3) * GlobaleData.YearNum + PeopleInfoEnum.RandomBirthday();
		peopleInfo.IsPlayerFamily = false;
		for (int i = 0; i < 7; i++)
		{
			PeoAttr peoAttr = (PeoAttr)i;
			float targetValue = targetinfo.GetPeoAttr(peoAttr);
			float min = targetValue * 0.8f;
			float max = targetValue * 1.2f;
			// Each attribute is 80 to 120 percent of the target's. Float Range can return either
			// end of that span.
			float attrValue = UnityEngine.Random.Range(min, max);
			peopleInfo.SetPeoAttr(peoAttr, attrValue);
		}
		peopleInfo.XueLi = XueLiType.XueLi_null;
		XueLiType loverXueLi = XueLiType.XueLi_null;
		// XueLi by roll: under 50 the target's value minus 1, floored at 0. From 50 to 84 the
		// same. From 85 to 89 plus 1, capped at 5. From 90 to 99 stays XueLi_null.
		int roll = UnityEngine.Random.Range(0, 100);
		if (roll < 50)
		{
			int v = (int)(xueLiType - 1);
			v = Mathf.Max(0, v);
			loverXueLi = (XueLiType)v;
		}
		else if (roll < 85)
		{
			loverXueLi = xueLiType;
		}
		else if (roll < 90)
		{
			int v = (int)(xueLiType + 1);
			v = Mathf.Min(v, 5);
			loverXueLi = (XueLiType)v;
		}
		peopleInfo.XueLi = loverXueLi;
		peopleInfo.SetLearnLevel(FamilyManager.GetLearnLvlByXueLi(peopleInfo.XueLi, UnityEngine.Random.Range(0, PeopleInfoEnum.GetSchoolMaxLvl()), UnityEngine.Random.Range(0.1f, 0.4f)));
		FamilyManager.FindWork(peopleInfo, false);
		FamilyManager.SetInitDespot(peopleInfo);
		peopleInfo.FatherID = 0;
		peopleInfo.MotherID = 0;
		targetinfo.AddLovers(peopleInfo);
		peopleInfo.AddLovers(targetinfo);
		// The limit from XiangQinUI plus or minus 10, since 11 is exclusive. Both sides get the
		// same amount.
		int cof = XiangQinUI.GetCofBiaoBaiLimit();
		cof = UnityEngine.Random.Range(cof - 10, cof + 11);
		targetinfo.AddCof(peopleInfo, cof);
		peopleInfo.AddCof(targetinfo, cof);
		return peopleInfo;
	}

	/// <summary>
	/// Sets a starting deposit from the person's current wage and years worked. The save rate is
	/// drawn around 0.18 when Sex is true and around 0.28 otherwise, then clamped to 0.05 to 0.45.
	/// </summary>
	public static void SetInitDespot(PeopleInfo peo)
	{
		float saveRate = peo.Sex ? GlobaleData.NormalRand(0.18f, 0.1f) : GlobaleData.NormalRand(0.28f, 0.1f);
		saveRate = Mathf.Max(0.05f, saveRate);
		saveRate = Mathf.Min(0.45f, saveRate);
		long wages = peo.GetWages();
		int age = peo.Age();
		int workAge = GlobaleData.GetWorkAge();
		int workYears = age - workAge;
		// Anyone with no years past working age gets a flat 10 to 999 instead.
		if (workYears <= 0)
		{
			peo.SetInitDeposit(UnityEngine.Random.Range(10, 1000));
			return;
		}
		// The saved share of the wage is multiplied by the years worked and by 9, then rounded down
		// to a multiple of 100. For example, a 0.2 share of a 5000 wage after 10 years gives
		// 1000 * 10 * 9 = 90000.
		long deposit = (long)(saveRate * wages) * workYears * 9L;
		deposit = deposit / 100L * 100L;
		peo.SetInitDeposit(deposit);
		UnityEngine.Debug.Log(peo.GetName() + "初始存款：" + deposit.ToString());
	}

	/// <summary>
	/// With rate percent chance, changes one attribute by 2, 3 (roll under 15) or 4 (roll 15 to
	/// 19), times dir, and returns the change text. Otherwise it returns empty and changes nothing.
	/// </summary>
	public static string RandomPeoAttr(PeopleInfo info, int dir, int rate, List<PeoAttr> attrlist = null, int type = 0)
	{
		if (UnityEngine.Random.Range(0, 100) < rate)
		{
			// This draw happens even when attrlist then overrides it, so it still moves the random
			// sequence.
			int attrIndex = UnityEngine.Random.Range(0, 7);
			if (attrlist != null && 0 < attrlist.Count)
			{
				int count = attrlist.Count;
				int index = UnityEngine.Random.Range(0, count);
				attrIndex = (int)attrlist[index];
			}
			int change = 2;
			int roll = UnityEngine.Random.Range(0, 100);
			if (roll < 15)
			{
				change = 3;
			}
			else if (roll < 20)
			{
				change = 4;
			}
			change *= dir;
			List<PeoAttrInfo> list = new List<PeoAttrInfo>();
			PeoAttrInfo item = new PeoAttrInfo((PeoAttr)attrIndex, change);
			list.Add(item);
			info.AddPeoAttr(list);
			return PeopleInfoEnum.PeoAttrChange(list, type);
		}
		return string.Empty;
	}

	/// <summary>
	/// With probability rate, on a 0 to 1 scale, changes peo0's Cof toward peo1 by 1 or 2 times
	/// dir. Only that direction changes.
	/// </summary>
	public static string RandomHaoGanDu(PeopleInfo peo0, PeopleInfo peo1, int dir, float rate)
	{
		if (UnityEngine.Random.Range(0f, 1f) < rate)
		{
			int change = UnityEngine.Random.Range(1, 3);
			change *= dir;
			string result = LgManager.AddHaoGanduStr(change);
			peo0.AddCof(peo1, change);
			return result;
		}
		return string.Empty;
	}

	/// <summary>
	/// Orders the pair so woman holds the Sex-true person if there is one. Returns 0 when neither
	/// is Sex true or either is under adult age. Otherwise returns the product of both current-age
	/// rates.
	/// </summary>
	public static float GetBirthChildRate(PeopleInfo peo0, PeopleInfo peo1)
	{
		PeopleInfo man = peo0;
		PeopleInfo woman = peo1;
		if (peo0.Sex)
		{
			man = peo1;
			woman = peo0;
		}
		if (!woman.Sex)
		{
			return 0f;
		}
		int adultAge = GlobaleData.GetAdultAge();
		if (man.Age() < adultAge || woman.Age() < adultAge)
		{
			return 0f;
		}
		return FamilyManager.GetBirthRate(peo0) * FamilyManager.GetBirthRate(peo1);
	}

	public static float GetBirthRate(PeopleInfo peo)
	{
		return FamilyManager.GetBirthRate(peo.Age(), peo.Sex);
	}

	/// <summary>
	/// Short-circuits: the wish roll is made only after the fertility roll for day succeeds.
	/// </summary>
	public static bool GetAutoBitrhChildWish(PeopleInfo peo, PeopleInfo peo1, int day)
	{
		return FamilyManager.IsCanBitrh(peo, peo1, day) && FamilyManager.IsHaveBirthWish(peo, peo1);
	}

	/// <summary>
	/// A single roll against the product of both rates at their ages on day. For example, 0.28 and
	/// 0.32 give 0.0896.
	/// </summary>
	public static bool IsCanBitrh(PeopleInfo peo, PeopleInfo peo1, int day)
	{
		float twoBirthRate = FamilyManager.GetTwoBirthRate(peo, peo1, day);
		float roll = UnityEngine.Random.Range(0f, 1f);
		UnityEngine.Debug.Log("怀孕几率：" + twoBirthRate + "   随机值:" + roll);
		return roll < twoBirthRate;
	}

	public static float GetTwoBirthRate(PeopleInfo peo, PeopleInfo peo1, int day)
	{
		int age = peo.Age2(day);
		int age2 = peo1.Age2(day);
		float birthRate = FamilyManager.GetBirthRate2(peo, age);
		float birthRate2 = FamilyManager.GetBirthRate2(peo1, age2);
		return birthRate * birthRate2;
	}

	/// <summary>
	/// Draws from 0 to 1 + n*n*(x+1)*1.25 and succeeds under 0.5, with n as peo's child count and x
	/// as the pair's higher XueLi. With no children the chance is one half. With n 2 and x 3 the
	/// range is 21, so about 2.4 percent.
	/// </summary>
	public static bool IsHaveBirthWish(PeopleInfo peo, PeopleInfo peo1)
	{
		int childrenNum = peo.GetChildrenNum();
		int maxXueLi = Mathf.Max((int)peo.XueLi, (int)peo1.XueLi);
		float xueliFactor = (maxXueLi + 1f) * 1.25f;
		float wishRange = 1f + childrenNum * childrenNum * xueliFactor;
		return UnityEngine.Random.Range(0f, wishRange) < 0.5f;
	}

	public static float GetBirthRate2(PeopleInfo peo, int age)
	{
		return FamilyManager.GetBirthRate(age, peo.Sex);
	}

	/// <summary>
	/// Gives 0 below adult age. For Sex true, a ParabolaFunc from 0.28 and 0.28*1.1 up to age 35, a
	/// LinearFunc from (35, 0.28) to (70, 0.02), then toward 0.005 at age 150, floored at 0.005.
	/// Otherwise the breakpoints are 45 and 80, the rates 0.32, 0.15 and 0.08, the far point 250,
	/// and the floor 0.08.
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
			float oldRate = 0.02f;
			float minRate = 0.005f;
			float youngRate = 0.28f;
			int youngAge = 35;
			if (adultAge <= age && age <= youngAge)
			{
				return GlobaleData.ParabolaFunc(adultAge, youngAge, youngRate, youngRate * 1.1f, age);
			}
			int oldAge = 70;
			float rate = GlobaleData.LinearFunc(youngAge, oldAge, youngRate, oldRate, age);
			if (oldAge < age)
			{
				rate = GlobaleData.LinearFunc(oldAge, 150f, oldRate, minRate, age);
			}
			rate = Mathf.Max(rate, minRate);
			return rate;
		}
		else
		{
			float oldRate = 0.15f;
			float minRate = 0.08f;
			float youngRate = 0.32f;
			int youngAge = 45;
			if (adultAge <= age && age <= youngAge)
			{
				return GlobaleData.ParabolaFunc(adultAge, youngAge, youngRate, youngRate * 1.12f, age);
			}
			int oldAge = 80;
			float rate = GlobaleData.LinearFunc(youngAge, oldAge, youngRate, oldRate, age);
			if (oldAge < age)
			{
				rate = GlobaleData.LinearFunc(oldAge, 250f, oldRate, minRate, age);
			}
			rate = Mathf.Max(rate, minRate);
			return rate;
		}
	}

	/// <summary>
	/// Collects every offer the person fully qualifies for at levels from topLvl down to 0. It
	/// sorts them by wage, then level, then work type, all descending, and picks one at random from
	/// the top quarter. The pick is copied into the current job only when it pays more. Returns
	/// null when nothing qualifies.
	/// </summary>
	public static WorkInfo FindWork(PeopleInfo peoinfo, bool isReport)
	{
		GlobaleData.ResetRandSeed();
		List<WorkInfo> list = new List<WorkInfo>();
		int topLvl = 10;
		// topLvl is 10 by default. Rolls 0 to 7 give 15, and 21 to 24 give 20. The single rolls
		// 88, 77, 66 and 44 give 30, 25, 28 and 23.
		int roll = UnityEngine.Random.Range(0, 100);
		if (roll < 8)
		{
			topLvl = 15;
		}
		else if (20 < roll && roll < 25)
		{
			topLvl = 20;
		}
		else if (roll == 88)
		{
			topLvl = 30;
		}
		else if (roll == 77)
		{
			topLvl = 25;
		}
		else if (roll == 66)
		{
			topLvl = 28;
		}
		else if (roll == 44)
		{
			topLvl = 23;
		}
		for (int i = topLvl; 0 <= i; i--)
		{
			List<WorkInfo> levelWorks = new List<WorkInfo>();
			FamilyManager.GeneralWorkList(i, ref levelWorks);
			for (int j = 0; j < levelWorks.Count; j++)
			{
				WorkInfo work = levelWorks[j];
				if (work.IsAllFuHe(peoinfo, work.GetLevel()))
				{
					list.Add(work);
				}
			}
			levelWorks.Clear();
		}
		if (list.Count == 0)
		{
			UnityEngine.Debug.Log("没有任何符合的工作");
			return null;
		}
		list.Sort(delegate(WorkInfo x, WorkInfo y)
		{
			if (x.GetWages() != y.GetWages())
			{
				return y.GetWages().CompareTo(x.GetWages());
			}
			if (x.GetLevel() != y.GetLevel())
			{
				return y.GetLevel().CompareTo(x.GetLevel());
			}
			return y.Worktype.CompareTo(x.Worktype);
		});
		// Example: 30 qualifying offers give 30/4 = 7 candidates. 2 offers give 0, raised to 1, so
		// the best is taken. 60 give 15, capped at 10.
		int candidateCount = list.Count / 4;
		candidateCount = Mathf.Min(10, candidateCount);
		candidateCount = Mathf.Max(1, candidateCount);
		List<WorkInfo> candidates = new List<WorkInfo>();
		for (int k = 0; k < candidateCount; k++)
		{
			candidates.Add(list[k]);
		}
		WorkInfo workInfo = candidates[UnityEngine.Random.Range(0, candidates.Count)];
		WorkInfo curWork = peoinfo.GetWorkInfo();
		if (workInfo != null && curWork.GetWages() < workInfo.GetWages())
		{
			string text = string.Format(LgManager.GetLgById(295), peoinfo.GetName(), workInfo.GetName(), GlobaleData.MoneySplit(curWork.GetWages()), GlobaleData.MoneySplit(workInfo.GetWages()));
			UnityEngine.Debug.Log(text);
			curWork.CopyInfo(workInfo);
		}
		UnityEngine.Debug.Log("size = " + list.Count);
		return workInfo;
	}

	/// <summary>
	/// For each school stage below the XueLi value, adds the taught part plus the untaught
	/// remainder scaled by kewailvl. Both parts are scaled by the kewailevel that
	/// GetSchoolLearnRate leaves, which starts at 0.5. Example: maximum 100, learnRate 0.75,
	/// kewailevel 0.5 and kewailvl 0.25 give 37 + 3 = 40.
	/// </summary>
	public static int GetLearnLvlByXueLi(XueLiType xueli, int schoollvl, float kewailvl)
	{
		int learnLvl = 0;
		int schoolCount = (int)xueli;
		for (int i = 0; i < schoolCount; i++)
		{
			SchoolType schoolT = (SchoolType)i;
			int schoolLearnLvlMax = PeopleInfoEnum.GetSchoolLearnLvlMax(schoolT);
			float learnRate = 0f;
			float untaughtRate = 0f;
			float kewailevel = 0.5f;
			SchoolInfo.GetSchoolLearnRate(schoolT, schoollvl, ref learnRate, ref kewailevel);
			learnLvl += (int)(schoolLearnLvlMax * learnRate * kewailevel);
			untaughtRate = 1f - learnRate;
			learnLvl += (int)(schoolLearnLvlMax * untaughtRate * kewailevel * kewailvl);
		}
		return learnLvl;
	}

	/// <summary>
	/// Appends the children that appear in both people's lists, matched by id. Returns
	/// togertherlist's total count, including any entries it held before.
	/// </summary>
	public static int TogetherChild(PeopleInfo peo0, PeopleInfo peo1, List<CellDataInfo> togertherlist)
	{
		List<CellDataInfo> children0 = new List<CellDataInfo>();
		peo0.GetChildrenList(ref children0, false);
		List<CellDataInfo> children1 = new List<CellDataInfo>();
		peo1.GetChildrenList(ref children1, false);
		for (int i = 0; i < children0.Count; i++)
		{
			PeopleInfo child0 = (PeopleInfo)children0[i];
			for (int j = 0; j < children1.Count; j++)
			{
				PeopleInfo child1 = (PeopleInfo)children1[j];
				if (child0.PeoPleID == child1.PeoPleID)
				{
					togertherlist.Add(child1);
				}
			}
		}
		return togertherlist.Count;
	}

	/// <summary>
	/// Makes targetPeo a child of whoPeo, and also of the spouse when there is one. A Sex-true
	/// whoPeo becomes the mother. The parent id not filled stays 0.
	/// </summary>
	public static void LingYangChild(PeopleInfo whoPeo, PeopleInfo targetPeo)
	{
		PeopleInfo spouse = whoPeo.Spouse();
		targetPeo.IsActive = true;
		targetPeo.IsPlayerFamily = true;
		whoPeo.AddChildren(targetPeo);
		if (whoPeo.Sex)
		{
			targetPeo.FatherID = 0;
			targetPeo.MotherID = whoPeo.PeoPleID;
			if (spouse != null)
			{
				targetPeo.FatherID = spouse.PeoPleID;
				spouse.AddChildren(targetPeo);
			}
		}
		else
		{
			targetPeo.FatherID = whoPeo.PeoPleID;
			targetPeo.MotherID = 0;
			if (spouse != null)
			{
				targetPeo.MotherID = spouse.PeoPleID;
				spouse.AddChildren(targetPeo);
			}
		}
	}

	/// <summary>
	/// Orders the pair by Sex, then sets both deposits to the same share: half the combined deposit
	/// plus half of totalHouseValue. Deposits of 1000 and 301 give 650 each. Cof drops by 100 both
	/// ways, and resultstr receives a six-line summary.
	/// </summary>
	public static void LiHun(PeopleInfo peo0, PeopleInfo peo1, ref string resultstr)
	{
		PeopleInfo husband = peo0;
		PeopleInfo wife = peo1;
		if (peo0.Sex)
		{
			husband = peo1;
			wife = peo0;
		}
		BigInteger totalDeposit = husband.Deposit + wife.Deposit;
		BigInteger halfDeposit = totalDeposit / 2;
		List<FangChanInfo> husbandHouses = new List<FangChanInfo>();
		List<FangChanInfo> wifeHouses = new List<FangChanInfo>();
		BigInteger husbandHouseValue = 0L;
		for (int i = 0; i < husbandHouses.Count; i++)
		{
			husbandHouseValue += husbandHouses[i].GetSellPrice();
		}
		BigInteger wifeHouseValue = 0L;
		for (int j = 0; j < wifeHouses.Count; j++)
		{
			wifeHouseValue += wifeHouses[j].GetSellPrice();
		}
		BigInteger totalHouseValue = husbandHouseValue + wifeHouseValue;
		BigInteger halfHouseValue = totalHouseValue / 2;
		BigInteger share = halfDeposit + halfHouseValue;
		husband.SetInitDeposit(share);
		wife.SetInitDeposit(share);
		husband.AddCof(wife, -100);
		wife.AddCof(husband, -100);
		List<CellDataInfo> children = new List<CellDataInfo>();
		FamilyManager.TogetherChild(husband, wife, children);
		List<PeopleInfo> fatherChildren = new List<PeopleInfo>();
		List<PeopleInfo> motherChildren = new List<PeopleInfo>();
		// Shared children alternate by position: even indices follow the father with FollowID 1,
		// odd ones the mother with FollowID 2. For example, three children give two to the father
		// and one to the mother.
		for (int k = 0; k < children.Count; k++)
		{
			PeopleInfo child = (PeopleInfo)children[k];
			if (k % 2 == 0)
			{
				child.FollowID = 1;
				fatherChildren.Add(child);
			}
			else
			{
				child.FollowID = 2;
				motherChildren.Add(child);
			}
		}
		string timeLine = LgManager.GetTimeInfo(Game.GameDataManager.Day);
		string depositLine = LgManager.GetKeyValue(LgManager.GetLgById(182), GlobaleData.MoneySplit(totalDeposit.ToString()));
		string houseLine = LgManager.GetKeyValue(LgManager.GetLgById(183), GlobaleData.MoneySplit(totalHouseValue.ToString()));
		string splitLine = LgManager.GetLgById(184);
		string shareLine = LgManager.GetKeyValue(LgManager.GetLgById(185), GlobaleData.MoneySplit(share.ToString()));
		string childLine = string.Format(LgManager.GetLgById(186), fatherChildren.Count, motherChildren.Count);
		resultstr = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}", timeLine, depositLine, houseLine, splitLine, shareLine, childLine);
		// Runs after the summary is built. Each child loses only its link to the other parent.
		for (int l = 0; l < fatherChildren.Count; l++)
		{
			wife.RemoveChild(fatherChildren[l].PeoPleID);
		}
		for (int m = 0; m < motherChildren.Count; m++)
		{
			husband.RemoveChild(motherChildren[m].PeoPleID);
		}
		husband.SpouseID = 0;
		wife.SpouseID = 0;
	}

	/// <summary>
	/// A marrytime of 0 means today. Each partner gets the other as spouse and as an opposite-sex
	/// entry, gets the marriage day, and drops the other as lover. Then any child of either with a
	/// missing other-parent id (0) takes the new spouse as that parent.
	/// </summary>
	public static void JieHun(PeopleInfo peo0, PeopleInfo peo1, int marrytime)
	{
		if (marrytime == 0)
		{
			marrytime = Game.GameDataManager.Day;
		}
		PeopleInfo husband = peo0;
		PeopleInfo wife = peo1;
		if (peo0.Sex)
		{
			husband = peo1;
			wife = peo0;
		}
		husband.AddSpouse(wife);
		husband.MarryTime = marrytime;
		husband.SpouseID = wife.PeoPleID;
		husband.AddOppositeSex(wife);
		husband.RemoveLover(wife.PeoPleID);
		wife.AddSpouse(husband);
		wife.MarryTime = marrytime;
		wife.SpouseID = husband.PeoPleID;
		wife.AddOppositeSex(husband);
		wife.RemoveLover(husband.PeoPleID);
		List<CellDataInfo> husbandChildren = new List<CellDataInfo>();
		husband.GetChildrenList(ref husbandChildren, false);
		for (int i = 0; i < husbandChildren.Count; i++)
		{
			PeopleInfo child = (PeopleInfo)husbandChildren[i];
			if (child.MotherID == 0)
			{
				child.MotherID = wife.PeoPleID;
				wife.AddChildren(child);
			}
		}
		List<CellDataInfo> wifeChildren = new List<CellDataInfo>();
		wife.GetChildrenList(ref wifeChildren, false);
		for (int j = 0; j < wifeChildren.Count; j++)
		{
			PeopleInfo child = (PeopleInfo)wifeChildren[j];
			if (child.FatherID == 0)
			{
				child.FatherID = husband.PeoPleID;
				husband.AddChildren(child);
			}
		}
	}

	/// <summary>
	/// Removes the lover link both ways and lowers Cof by 80 in each direction.
	/// </summary>
	public static void FenShou(PeopleInfo peo0, PeopleInfo peo1)
	{
		PeopleInfo man = peo0;
		PeopleInfo woman = peo1;
		if (peo0.Sex)
		{
			man = peo1;
			woman = peo0;
		}
		man.RemoveLover(woman.PeoPleID);
		woman.RemoveLover(man.PeoPleID);
		man.AddCof(woman, -80);
		woman.AddCof(man, -80);
	}

	/// <summary>
	/// Requires a Sex-true partner, both adult, and that partner not already pregnant. Then one
	/// IsCanBitrh roll is made for day. On success HuaiYunEvent is given today plus 0 to 28 days.
	/// </summary>
	public static bool Qinmi(PeopleInfo peo0, PeopleInfo peo1, int day)
	{
		PeopleInfo man = peo0;
		PeopleInfo woman = peo1;
		if (peo0.Sex)
		{
			man = peo1;
			woman = peo0;
		}
		if (!woman.Sex)
		{
			return false;
		}
		int adultAge = GlobaleData.GetAdultAge();
		if (man.Age() < adultAge || woman.Age() < adultAge)
		{
			return false;
		}
		if (woman.IsHuaiYun())
		{
			return false;
		}
		if (FamilyManager.IsCanBitrh(man, woman, day))
		{
			woman.HuaiYunEvent(man, Game.GameDataManager.Day + UnityEngine.Random.Range(0, 29));
			return true;
		}
		return false;
	}

	/// <summary>
	/// An instance method, unlike the other pair helpers. It records the lover ids both ways and
	/// leaves Cof unchanged.
	/// </summary>
	public void BiaoBai(PeopleInfo peo0, PeopleInfo peo1)
	{
		PeopleInfo man = peo0;
		PeopleInfo woman = peo1;
		if (peo0.Sex)
		{
			man = peo1;
			woman = peo0;
		}
		man.AddLovers(woman.PeoPleID);
		woman.AddLovers(man.PeoPleID);
	}

	/// <summary>
	/// Orders the pair by Sex, so the Sex-true one gives birth through DirBirthChild with the other
	/// as father. Returns the new child.
	/// </summary>
	public static PeopleInfo BirthChild(PeopleInfo info0, PeopleInfo info1, int dateofbirth)
	{
		PeopleInfo father = info0;
		PeopleInfo mother = info1;
		if (info0.Sex)
		{
			father = info1;
			mother = info0;
		}
		return mother.DirBirthChild(father, dateofbirth);
	}

	/// <summary>
	/// The attribute string ends with the '&gt;' that closes the opening family tag, and
	/// isshowschool is always 0. Open finds each list by element name, so the names written here
	/// must match the ones it selects.
	/// </summary>
	public string Save()
	{
		string attributes = string.Format("root=\"{0}\" self=\"{1}\" tili=\"{2}\" addtiliday=\"{3}\" isshowschool=\"{4}\"  isopenedlingyang=\"{5}\" > ", this.rootinfoKey, this.selfInfoKey, this.tili, this.addtiliday, 0, this.IsHaveOpenedLingYang ? 1 : 0);
		string yundongItems = string.Empty;
		for (int i = 0; i < this.yundonglist.Count; i++)
		{
			yundongItems = string.Format("{0}\n{1}", yundongItems, this.yundonglist[i].Save());
		}
		string yundongXml = string.Format("<yundonglist>{0}\n</yundonglist>", yundongItems);
		string geneItems = string.Empty;
		for (int j = 0; j < this.geneinfolist.Count; j++)
		{
			geneItems = string.Format("{0}\n{1}", geneItems, this.geneinfolist[j].Save());
		}
		string geneXml = string.Format("<genelist>{0}\n</genelist>", geneItems);
		string fangchanItems = string.Empty;
		for (int k = 0; k < this.fangchanList.Count; k++)
		{
			fangchanItems = string.Format("{0}\n{1}", fangchanItems, this.fangchanList[k].Save());
		}
		string fangchanXml = string.Format("<fangchanlist>{0}\n</fangchanlist>", fangchanItems);
		string produceItems = string.Empty;
		for (int l = 0; l < this.produceinfolist.Count; l++)
		{
			produceItems = string.Format("{0}\n{1}", produceItems, this.produceinfolist[l].Save());
		}
		string produceXml = string.Format("<producelist>{0}\n</producelist>", produceItems);
		string workItems = string.Empty;
		for (int m = 0; m < this.playerWorklist.Count; m++)
		{
			workItems = string.Format("{0}\n{1}", workItems, this.playerWorklist[m].Save());
		}
		string workXml = string.Format("<playerworklist>{0}\n</playerworklist>", workItems);
		string lingyangXml = PeopleInfo.ListToString("lingyanglist", this.lingyanglist);
		string listsXml = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}", yundongXml, geneXml, fangchanXml, produceXml, workXml, lingyangXml);
		return string.Format("<family {0}\n{1}\n</family>", attributes, listsXml);
	}

	/// <summary>
	/// Restores what Save wrote. The self id is resolved through the people manager, so people must
	/// already be loaded, and ChangeSelfInfoKey then re-derives the cached parents. tili is
	/// assigned directly, bypassing the TiLi cap. Each list is cleared before loading.
	/// </summary>
	public void Open(XmlElement peoElm)
	{
		this.rootinfoKey = int.Parse(peoElm.GetAttribute("root"));
		this.selfInfoKey = int.Parse(peoElm.GetAttribute("self"));
		PeoPleManager peopleM = Game.GameDataManager.PeopleM;
		this.ChangeSelfInfoKey(peopleM.GetPeopleInfo(this.selfInfoKey));
		this.tili = int.Parse(peoElm.GetAttribute("tili"));
		this.addtiliday = int.Parse(peoElm.GetAttribute("addtiliday"));
		this.IsHaveOpenedLingYang = (int.Parse(peoElm.GetAttribute("isopenedlingyang")) == 1);
		this.yundonglist.Clear();
		foreach (XmlElement xmlElement in peoElm.SelectSingleNode("yundonglist").ChildNodes)
		{
			YunDongInfo yunDongInfo = new YunDongInfo();
			yunDongInfo.Open(xmlElement);
			this.yundonglist.Add(yunDongInfo);
		}
		this.geneinfolist.Clear();
		foreach (XmlElement xmlElement in peoElm.SelectSingleNode("genelist").ChildNodes)
		{
			GeneInfo geneInfo = new GeneInfo();
			geneInfo.Open(xmlElement);
			this.geneinfolist.Add(geneInfo);
		}
		this.fangchanList.Clear();
		foreach (XmlElement xmlElement in peoElm.SelectSingleNode("fangchanlist").ChildNodes)
		{
			FangChanInfo fangChanInfo = new FangChanInfo();
			fangChanInfo.Open(xmlElement);
			this.fangchanList.Add(fangChanInfo);
		}
		this.produceinfolist.Clear();
		foreach (XmlElement xmlElement in peoElm.SelectSingleNode("producelist").ChildNodes)
		{
			ProduceInfo produceInfo = new ProduceInfo();
			produceInfo.Open(xmlElement);
			this.produceinfolist.Add(produceInfo);
		}
		this.playerWorklist.Clear();
		foreach (XmlElement xmlElement in peoElm.SelectSingleNode("playerworklist").ChildNodes)
		{
			WorkInfo workInfo = new WorkInfo();
			workInfo.Open(xmlElement);
			this.playerWorklist.Add(workInfo);
		}
		// The lingyang ids are read with PeopleInfo.StringToList, the counterpart of the
		// ListToString call in Save.
		PeopleInfo.StringToList(peoElm.SelectSingleNode("lingyanglist"), ref this.lingyanglist);
	}

	/// <summary>
	/// Id of the family root, the generated father, in the people manager. Saved as root.
	/// </summary>
	private int rootinfoKey;

	/// <summary>
	/// Id of the player's own record. Saved as self and used by Open to restore SelfInfo.
	/// </summary>
	private int selfInfoKey;

	/// <summary>
	/// Cached parents of SelfInfo. GetParentsCofMid and AddFatherMoney/AddMotherMoney read these
	/// instead of looking them up again.
	/// </summary>
	private PeopleInfo fatherInfo;

	private PeopleInfo motherInfo;

	/// <summary>
	/// Backing value for TiLi.
	/// </summary>
	private int tili;

	/// <summary>
	/// Game day of the last TiLi addition, compared by year and month in IsCanAddTiLi.
	/// </summary>
	private int addtiliday;

	/// <summary>
	/// Owned entries, at most one per type through AddYunDongInfo, in the order they were added.
	/// </summary>
	private List<YunDongInfo> yundonglist = new List<YunDongInfo>();

	private List<GeneInfo> geneinfolist = new List<GeneInfo>();

	private List<FangChanInfo> fangchanList = new List<FangChanInfo>();

	private List<ProduceInfo> produceinfolist = new List<ProduceInfo>();

	/// <summary>
	/// People-manager ids rather than records. The matching people are created and removed
	/// alongside these ids.
	/// </summary>
	private List<int> lingyanglist = new List<int>();

	/// <summary>
	/// Cached job offers built by RefreshPlayerWorkList. Each is saved with its seed.
	/// </summary>
	private List<WorkInfo> playerWorklist = new List<WorkInfo>();
}
