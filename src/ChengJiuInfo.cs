/*
 * Tracks progress for one ChengJiuType value. GetCurValue turns the counters on
 * Game.GameDataManager.ChengJiuM into a current/target pair, and IsFinish, GetDes and Save all
 * build on that pair. GetRewardInfo maps the type to a money or life reward. GetRewardStr formats
 * that reward for display, and GetReward pays it to the player's own PeopleInfo while setting
 * IsGet. Names and descriptions come from PeopleInfoEnum, with two contiguous runs of ChengJiuType
 * mapped onto YunDongType and XingZuo by offset. Only finished entries are written out as XML, and
 * Open restores just the type and the claimed flag.
 */
using UnityEngine;
using System.Numerics;
/// <summary>
/// 成就每类进度
/// </summary>
public class ChengJiuInfo:CellDataInfo
{
	public int desId = 0;
	public ChengJiuInfo():base()
	{
		
	}

	/// <summary>
	/// Drives every branch in this class: the name and description lookups, the reward table, and
	/// the counter and target chosen in GetCurValue. Open sets it from the saved type attribute.
	/// </summary>
	public ChengJiuType ChengJiutype
	{
		get;
		set;
	}

	/// <summary>
	/// Becomes true in GetReward. Open restores it from the isGet attribute, and Save writes it
	/// back as 1 or 0.
	/// </summary>
	public bool IsGet
	{
		get;
		set;
	}

	#region Inpterface

	public override string GetName ()
	{
		// Types from ChengJiuType_paobu to ChengJiuType_majiang are named through GetYongDongType
		// instead of the ChengJiu table, so this run of enum members must stay contiguous and in
		// the same order as YunDongType starting at 0.
		if(ChengJiuType.ChengJiuType_paobu <= ChengJiutype && ChengJiutype <= ChengJiuType.ChengJiuType_majiang)
		{
			// The offset from the first member becomes the YunDongType value: ChengJiuType_paobu
			// gives 0, the next member gives 1, and so on.
			int index = ChengJiutype - ChengJiuType.ChengJiuType_paobu;
			return PeopleInfoEnum.GetYongDongType((YunDongType)index);
		}
		else if(ChengJiuType.ChengJiuType_xingzuo_shuiping <= ChengJiutype && ChengJiutype <= ChengJiuType.ChengJiuType_xingzuo_mojie)
		{
			// Uses the same offset scheme for the run from ChengJiuType_xingzuo_shuiping to
			// ChengJiuType_xingzuo_mojie, which must line up with XingZuo from 0.
			int index = ChengJiutype - ChengJiuType.ChengJiuType_xingzuo_shuiping;
			return PeopleInfoEnum.XingZuoName((XingZuo)index);
		}
		else
		{
			// Every other type takes its name from the struct returned by GetChenhgJiuStruct.
			return PeopleInfoEnum.GetChenhgJiuStruct (ChengJiutype).name;
		}
	}

	public string GetDes()
	{
		// These starting values never reach the result, because GetCurValue always overwrites both
		// cur and max and also refreshes MaxValue.
		long cur = 0;
		long max = 100;
		GetCurValue(ref cur , ref max);
		string desformat =  PeopleInfoEnum.GetChenhgJiuStruct (ChengJiutype).des;
		// For this run of types the description's first placeholder receives the target; for
		// example, a type whose GetCurValue case sets MaxValue to 50 yields text formatted with
		// 50. The test relies on enum order, so a new member inserted between these bounds joins
		// this branch.
		if(ChengJiuType.chengjiuType_work1 <= ChengJiutype && ChengJiutype <= ChengJiuType.ChengJiuType_lingyan100)
		{
			return string.Format (desformat , max);
		}
		else if(ChengJiuType.ChengJiuType_paobu <= ChengJiutype && ChengJiutype <= ChengJiuType.ChengJiuType_majiang)
		{
			int index = ChengJiutype - ChengJiuType.ChengJiuType_paobu;

			// The format gets two arguments here, the YunDongType name and the string from
			// YunDongInfo.GetLvlMaxStr, both found through the same offset as in GetName; the
			// target from GetCurValue is not used.
			string des = PeopleInfoEnum.GetYongDongType((YunDongType)index);
			string maxstr = YunDongInfo.GetLvlMaxStr((YunDongType)index);
			return string.Format (desformat , des, maxstr);
		}
		else if(ChengJiuType.ChengJiuType_produce1 <= ChengJiutype && ChengJiutype <= ChengJiuType.ChengJiuType_produce10)
		{
			// The produce types also format only their target, for example 5 for
			// ChengJiuType_produce5.
			return string.Format (desformat , max);
		}
		else if(ChengJiuType.ChengJiuType_xingzuo_shuiping <= ChengJiutype && ChengJiutype <= ChengJiuType.ChengJiuType_xingzuo_mojie)
		{
			// Fills the format with the XingZuo name, found through the same offset mapping as in
			// GetName.
			int index = ChengJiutype - ChengJiuType.ChengJiuType_xingzuo_shuiping;
			string xingzuoname = PeopleInfoEnum.XingZuoName((XingZuo)index);
			return string.Format (desformat , xingzuoname);
		}
		
		// Any other type returns the table text without formatting, so any placeholders in it
		// would be shown as written.
		return desformat;
	}

	/// <summary>
	/// 最大值
	/// </summary>
	/// <value>The Max value.</value>
	public long MaxValue
	{
		// Only GetCurValue writes this, so it reads 0 on a fresh instance until GetCurValue has
		// run, directly or through GetDes or IsFinish. After that it holds the target of the last
		// evaluation.
		get;
		private set;
	}
	#endregion


	/// <summary>
	/// Marks the entry as claimed and pays the reward from GetRewardInfo to the entity returned by
	/// GetSelfInfo. Eligibility is left to the caller: this method checks neither IsFinish nor
	/// IsGet, and each call pays again.
	/// </summary>
	public void  GetReward()
	{
		this.IsGet = true;
		PeopleInfo self = Game.GameDataManager.GetSelfInfo ();
		RewardInfo info = GetRewardInfo ();
		// Money rewards go through AddMoney and are booked as BillType_othershouru.
		if(info.type == RewardType.RewardType_money)
		{
			self.AddMoney (info.rewardvalue , BillType.BillType_othershouru);
		}
		else if(info.type == RewardType.RewardType_life)
		{
			// Life rewards are multiplied by GlobaleData.MonthNum and truncated to int before
			// being added to DateOfYuJiDead; for ChengJiuType_yujia, 80 becomes 80 * MonthNum.
			self.DateOfYuJiDead += (int)(info.rewardvalue * GlobaleData.MonthNum);
		}
	}

	/// <summary>
	/// An entry counts as finished once the current count reaches the target. Types whose case
	/// reads no counter, such as the chengjiu_tiancai ones and ChengJiuType_all, keep cur at 0
	/// against a target of 1, so they never report finished here.
	/// </summary>
	public bool IsFinish(){
		long cur = 0;
		long max = 100;
		GetCurValue(ref cur , ref max);
		// Uses max <= cur, so overshooting still counts: with a target of 10 and a count of 12
		// this returns true.
		if(max <= cur)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Unfinished entries produce string.Empty, so only finished ones appear in the saved data.
	/// Progress itself is not stored, because GetCurValue recomputes it from the ChengJiuManager
	/// counters.
	/// </summary>
	public override string Save ()
	{
		string save = string.Empty;
		if(IsFinish ())
		{
			// The type is written as its integer value, so renumbering ChengJiuType members
			// changes what Open reads back.
			save = string.Format ("<chengjiu type=\"{0}\" isGet=\"{1}\"/>",(int)ChengJiutype , IsGet ? 1 : 0);
		}
		return save;
	}

	/// <summary>
	/// Reads back what Save writes. A missing or non-numeric attribute makes int.Parse throw, and
	/// desId and MaxValue are not restored.
	/// </summary>
	public override void Open (System.Xml.XmlElement peoElm)
	{
		this.ChengJiutype = (ChengJiuType)int.Parse (peoElm.GetAttribute ("type"));
		// Only the value 1 counts as claimed; any other integer gives false.
		this.IsGet =  int.Parse (peoElm.GetAttribute ("isGet")) == 1 ? true : false;
	}

	/// <summary>
	/// Builds the display text for the reward. It shows rewardvalue as stored, whereas GetReward
	/// multiplies life rewards by GlobaleData.MonthNum.
	/// </summary>
	public string GetRewardStr ()
	{
		string rewardstr = string.Empty ;
		RewardInfo info = GetRewardInfo ();
		if(info.type == RewardType.RewardType_money)
		{
			// Money is shown by passing the decimal string of the amount through
			// GlobaleData.MoneySplit.
			rewardstr = string.Format ("{0}",GlobaleData.MoneySplit (info.rewardvalue.ToString() ));
		}
		else if(info.type == RewardType.RewardType_life)
		{
			// Life rewards put the raw value between LgManager.GetLgById(390) and GetLgById(379),
			// for example 80 for ChengJiuType_yujia.
			rewardstr = string.Format ("{0} {1}{2}",LgManager.GetLgById(390),info.rewardvalue , LgManager.GetLgById(379));
		}
		return rewardstr;
	}

	/// <summary>
	/// Looks up the reward for ChengJiutype in a fixed table. Types without a case keep the default
	/// of 10000 money.
	/// </summary>
	public RewardInfo GetRewardInfo ()
	{
		RewardInfo rewardinfo = new  RewardInfo ();
		// 默认奖励
		rewardinfo.rewardvalue = 10000;
		rewardinfo.type = RewardType.RewardType_money;
		// Every case sets both fields. Only ChengJiuType_paobu, ChengJiuType_wushu,
		// ChengJiuType_pingping, ChengJiuType_yujia and ChengJiuType_all give RewardType_life;
		// every other case pays money.
		switch (ChengJiutype) 
		{
			// The chengjiu_tiancai cases pay 1000000 each, and attr_all pays 8000000.
			case ChengJiuType.chengjiu_tiancai_qs:
				rewardinfo.rewardvalue = 1000000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiu_tiancai_zs:
				rewardinfo.rewardvalue = 1000000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiu_tiancai_yz:
				rewardinfo.rewardvalue = 1000000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiu_tiancai_lx:
				rewardinfo.rewardvalue = 1000000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiu_tiancai_jk:
				rewardinfo.rewardvalue = 1000000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiu_tiancai_ms:
				rewardinfo.rewardvalue = 1000000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiu_tiancai_xq:
				rewardinfo.rewardvalue = 1000000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiu_tiancai_attr_all:
				rewardinfo.rewardvalue = 8000000;
				rewardinfo.type = RewardType.RewardType_money;
				break;


			// Tiered cases pay more as the target in GetCurValue rises; for example,
			// chengjiuType_work1 pays 1000 for a target of 1 and chengjiuType_work100 pays 20000
			// for a target of 100.
			case ChengJiuType.chengjiuType_work1:
				rewardinfo.rewardvalue = 1000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_work10:
				rewardinfo.rewardvalue = 2000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_work20:
				rewardinfo.rewardvalue = 5000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_work50:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_work100:
				rewardinfo.rewardvalue = 20000;
				rewardinfo.type = RewardType.RewardType_money;
				break;



			case ChengJiuType.chengjiuType_girl1:
				rewardinfo.rewardvalue = 1000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_girl5:
				rewardinfo.rewardvalue = 2000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_girl20:
				rewardinfo.rewardvalue = 5000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_girl50:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_girl100:
				rewardinfo.rewardvalue = 50000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_girl200:
				rewardinfo.rewardvalue = 100000;
				rewardinfo.type = RewardType.RewardType_money;
				break;



			case ChengJiuType.chengjiuType_boy1:
				rewardinfo.rewardvalue = 1000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_boy5:
				rewardinfo.rewardvalue = 2000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_boy20:
				rewardinfo.rewardvalue = 5000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_boy50:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_boy100:
				rewardinfo.rewardvalue = 50000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_boy200:
				rewardinfo.rewardvalue = 100000;
				rewardinfo.type = RewardType.RewardType_money;
				break;


			// The chengjiuType_palyads tiers run from 1000 for a target of 5 up to 5000000 for a
			// target of 1314.
			case ChengJiuType.chengjiuType_palyads5:
				rewardinfo.rewardvalue = 1000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_palyads10:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_palyads50:
				rewardinfo.rewardvalue = 50000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_palyads100:
				rewardinfo.rewardvalue = 100000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_palyads520:
				rewardinfo.rewardvalue = 800000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_palyads888:
				rewardinfo.rewardvalue = 1000000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_palyads1314:
				rewardinfo.rewardvalue = 5000000;
				rewardinfo.type = RewardType.RewardType_money;
				break;

			case ChengJiuType.chengjiuType_jiehun:
				rewardinfo.rewardvalue = 2000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.chengjiuType_jiehun5:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;

			case ChengJiuType.chengjiuType_jiehun20:
				rewardinfo.rewardvalue = 50000;
				rewardinfo.type = RewardType.RewardType_money;
				break;

			case ChengJiuType.chengjiuType_jiehun50:
				rewardinfo.rewardvalue = 100000;
				rewardinfo.type = RewardType.RewardType_money;
				break;

			case ChengJiuType.chengjiuType_lihun:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;


			case ChengJiuType.chengjiuType_lihun5:
				rewardinfo.rewardvalue = 50000;
				rewardinfo.type = RewardType.RewardType_money;
				break;

			case ChengJiuType.ChengJiuType_child1:
				rewardinfo.rewardvalue = 2000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_child2:
				rewardinfo.rewardvalue = 8000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_child3:
				rewardinfo.rewardvalue = 20000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_child4:
				rewardinfo.rewardvalue = 50000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_child5:
				rewardinfo.rewardvalue = 100000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_child6:
				rewardinfo.rewardvalue = 200000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_child7:
				rewardinfo.rewardvalue = 800000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_child8:
				rewardinfo.rewardvalue = 1000000;
				rewardinfo.type = RewardType.RewardType_money;
				break;

			case ChengJiuType.ChengJiuType_lingyan1:
				rewardinfo.rewardvalue = 2000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_lingyan5:
				rewardinfo.rewardvalue =6000 ;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_lingyan20:
				rewardinfo.rewardvalue = 20000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_lingyan50:
				rewardinfo.rewardvalue = 60000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_lingyan100:
				rewardinfo.rewardvalue = 150000;
				rewardinfo.type = RewardType.RewardType_money;
				break;

			// Life amounts here are small numbers such as 40 because GetReward later multiplies
			// them by GlobaleData.MonthNum.
			case ChengJiuType.ChengJiuType_paobu:
				rewardinfo.rewardvalue = 40;
				rewardinfo.type = RewardType.RewardType_life;
				break;
			case ChengJiuType.ChengJiuType_xiangqi:
				rewardinfo.rewardvalue = 500000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_weiqi:
				rewardinfo.rewardvalue = 800000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_wushu:
				rewardinfo.rewardvalue = 50;
				rewardinfo.type = RewardType.RewardType_life;
				break;
			case ChengJiuType.ChengJiuType_pingping:
				rewardinfo.rewardvalue = 50;
				rewardinfo.type = RewardType.RewardType_life;
				break;
			case ChengJiuType.ChengJiuType_yujia:
				rewardinfo.rewardvalue = 80;
				rewardinfo.type = RewardType.RewardType_life;
				break;
			case ChengJiuType.ChengJiuType_puke:
				rewardinfo.rewardvalue = 300000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_majiang:
				rewardinfo.rewardvalue = 500000;
				rewardinfo.type = RewardType.RewardType_money;
				break;

			case ChengJiuType.ChengJiuType_produce1:
				rewardinfo.rewardvalue = 300000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_produce5:
				rewardinfo.rewardvalue = 600000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_produce10:
				rewardinfo.rewardvalue = 1500000;
				rewardinfo.type = RewardType.RewardType_money;
				break;

			case ChengJiuType.ChengJiuType_xingzuo_shuiping:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_shuangyu:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_baiyang:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_jinniu:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_shuangzi:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_juxie:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_shizi:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_chunv:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_tiancheng:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			// Among the twelve xingzuo cases only ChengJiuType_xingzuo_tianxie pays 50000; the
			// other eleven pay 10000.
			case ChengJiuType.ChengJiuType_xingzuo_tianxie:
				rewardinfo.rewardvalue = 50000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_sheshou:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_mojie:
				rewardinfo.rewardvalue = 10000;
				rewardinfo.type = RewardType.RewardType_money;
				break;


			// ChengJiuType_all gives 120 as a life reward, the largest life value in this table.
			case ChengJiuType.ChengJiuType_all:
				rewardinfo.rewardvalue = 120;
				rewardinfo.type = RewardType.RewardType_life;
				break;
		}
		return rewardinfo;
	}

	/// <summary>
	/// Computes progress for ChengJiutype and returns it through the ref parameters. cur is a
	/// ChengJiuManager counter minus its default value, and max is the fixed target for the type,
	/// which is also stored in MaxValue.
	/// </summary>
	public void GetCurValue( ref long cur,ref long max)
	{
		long curvalue = 0;
		 PeopleInfo self = Game.GameDataManager.GetSelfInfo ();
		ChengJiuManager chengjiumg = Game.GameDataManager.ChengJiuM;
		// Every counter read below has this default subtracted, so a counter equal to the default
		// means no progress. For example, with a default of D and a WorkCount of D + 12,
		// chengjiuType_work10 gets cur 12 against 10 and is finished, while chengjiuType_work20 is
		// not.
		int deftvalue = chengjiumg.GetDefaultValue();
		switch (ChengJiutype) 
		{
			// The chengjiu_tiancai cases set only the target; curvalue stays 0, so this method
			// reports 0 of 1 for them.
			case ChengJiuType.chengjiu_tiancai_qs:
				MaxValue = 1;
				break;
			case ChengJiuType.chengjiu_tiancai_zs:
				MaxValue = 1;
				break;
			case ChengJiuType.chengjiu_tiancai_yz:
				MaxValue = 1;
				break;
			case ChengJiuType.chengjiu_tiancai_lx:
				MaxValue = 1;
				break;
			case ChengJiuType.chengjiu_tiancai_jk:
				MaxValue = 1;
				break;
			case ChengJiuType.chengjiu_tiancai_ms:
				MaxValue = 1;
				break;
			case ChengJiuType.chengjiu_tiancai_xq:
				MaxValue = 1;
				break;
			case ChengJiuType.chengjiu_tiancai_attr_all:
				MaxValue = 1;
				break;


			// Tiers of one kind share a counter and differ only in target, so a single counter
			// value can finish several tiers at once.
			case ChengJiuType.chengjiuType_work1:
				curvalue = chengjiumg.WorkCount - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.chengjiuType_work10:
				curvalue = chengjiumg.WorkCount - deftvalue;
				MaxValue = 10;
				break;
			case ChengJiuType.chengjiuType_work20:
				curvalue = chengjiumg.WorkCount - deftvalue;
				MaxValue = 20;
				break;
			case ChengJiuType.chengjiuType_work50:
				curvalue = chengjiumg.WorkCount - deftvalue;
				MaxValue = 50;
				break;
			case ChengJiuType.chengjiuType_work100:
				curvalue = chengjiumg.WorkCount - deftvalue;
				MaxValue = 100;
				break;
			

			case ChengJiuType.chengjiuType_girl1:
				curvalue = chengjiumg.GirlCount - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.chengjiuType_girl5:
				curvalue = chengjiumg.GirlCount - deftvalue;
				MaxValue = 5;
				break;
			case ChengJiuType.chengjiuType_girl20:
				curvalue = chengjiumg.GirlCount - deftvalue;
				MaxValue = 20;
				break;
			case ChengJiuType.chengjiuType_girl50:
				curvalue = chengjiumg.GirlCount - deftvalue;
				MaxValue = 50;
				break;
			case ChengJiuType.chengjiuType_girl100:
				curvalue = chengjiumg.GirlCount - deftvalue;
				MaxValue = 100;
				break;
			case ChengJiuType.chengjiuType_girl200:
				curvalue = chengjiumg.GirlCount - deftvalue;
				MaxValue = 200;
				break;



			case ChengJiuType.chengjiuType_boy1:
				curvalue = chengjiumg.BoyCount - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.chengjiuType_boy5:
				curvalue = chengjiumg.BoyCount - deftvalue;
				MaxValue = 5;
				break;
			case ChengJiuType.chengjiuType_boy20:
				curvalue = chengjiumg.BoyCount - deftvalue;
				MaxValue = 20;
				break;
			case ChengJiuType.chengjiuType_boy50:
				curvalue = chengjiumg.BoyCount - deftvalue;
				MaxValue = 50;
				break;
			case ChengJiuType.chengjiuType_boy100:
				curvalue = chengjiumg.BoyCount - deftvalue;
				MaxValue = 100;
				break;
			case ChengJiuType.chengjiuType_boy200:
				curvalue = chengjiumg.BoyCount - deftvalue;
				MaxValue = 200;
				break;


			case ChengJiuType.chengjiuType_palyads5:
				curvalue = chengjiumg.PlayAdsCount - deftvalue;
				MaxValue = 5;
				break;
			case ChengJiuType.chengjiuType_palyads10:
				curvalue = chengjiumg.PlayAdsCount - deftvalue;
				MaxValue = 10;
				break;
			case ChengJiuType.chengjiuType_palyads50:
				curvalue = chengjiumg.PlayAdsCount - deftvalue;
				MaxValue = 50;
				break;
			case ChengJiuType.chengjiuType_palyads100:
				curvalue = chengjiumg.PlayAdsCount - deftvalue;
				MaxValue = 100;
				break;
			case ChengJiuType.chengjiuType_palyads520:
				curvalue = chengjiumg.PlayAdsCount - deftvalue;
				MaxValue = 520;
				break;
			case ChengJiuType.chengjiuType_palyads888:
				curvalue = chengjiumg.PlayAdsCount - deftvalue;
				MaxValue = 888;
				break;
			case ChengJiuType.chengjiuType_palyads1314:
				curvalue = chengjiumg.PlayAdsCount - deftvalue;
				MaxValue = 1314;
				break;

			case ChengJiuType.chengjiuType_jiehun:
				curvalue = chengjiumg.MarryCount - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.chengjiuType_jiehun5:
				curvalue = chengjiumg.MarryCount - deftvalue;
				MaxValue = 5;
				break;
			case ChengJiuType.chengjiuType_jiehun20:
				curvalue = chengjiumg.MarryCount - deftvalue;
				MaxValue = 20;
				break;
			case ChengJiuType.chengjiuType_jiehun50:
				curvalue = chengjiumg.MarryCount - deftvalue;
				MaxValue = 50;
				break;

			case ChengJiuType.chengjiuType_lihun:
				curvalue = chengjiumg.LiHunCount - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.chengjiuType_lihun5:
				curvalue = chengjiumg.LiHunCount - deftvalue;
				MaxValue = 5;
				break;

			// ChengJiuType_child1 reads BirthChildNum, while child2 to child8 each read their own
			// ChildNum_ counter, all with a target of 1.
			case ChengJiuType.ChengJiuType_child1:
				curvalue = chengjiumg.BirthChildNum - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_child2:
				curvalue = chengjiumg.ChildNum_2 - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_child3:
				curvalue = chengjiumg.ChildNum_3 - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_child4:
				curvalue = chengjiumg.ChildNum_4 - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_child5:
				curvalue = chengjiumg.ChildNum_5 - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_child6:
				curvalue = chengjiumg.ChildNum_6 - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_child7:
				curvalue = chengjiumg.ChildNum_7 - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_child8:
				curvalue = chengjiumg.ChildNum_8 - deftvalue;
				MaxValue = 1;
				break;

			case ChengJiuType.ChengJiuType_lingyan1:
				curvalue = chengjiumg.LingYangChildNum - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_lingyan5:
				curvalue = chengjiumg.LingYangChildNum - deftvalue;
				MaxValue = 5;
				break;
			case ChengJiuType.ChengJiuType_lingyan20:
				curvalue = chengjiumg.LingYangChildNum - deftvalue;
				MaxValue = 20;
				break;
			case ChengJiuType.ChengJiuType_lingyan50:
				curvalue = chengjiumg.LingYangChildNum - deftvalue;
				MaxValue = 50;
				break;
			case ChengJiuType.ChengJiuType_lingyan100:
				curvalue = chengjiumg.LingYangChildNum - deftvalue;
				MaxValue = 100;
				break;

			// Each type from ChengJiuType_paobu to ChengJiuType_majiang reads its own MaxCount
			// counter with a target of 1, so any value at least one above the default finishes it.
			case ChengJiuType.ChengJiuType_paobu:
				curvalue = chengjiumg.PaoBuMaxCount - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_xiangqi:
				curvalue = chengjiumg.XiangQiMaxCount - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_weiqi:
				curvalue = chengjiumg.WeiQiMaxCount - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_wushu:
				curvalue = chengjiumg.WuShuMaxCount - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_pingping:
				curvalue = chengjiumg.PingPingMaxCount - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_yujia:
				curvalue = chengjiumg.YuJiaMaxCount - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_puke:
				curvalue = chengjiumg.PuKeMaxCount - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_majiang:
				curvalue = chengjiumg.MaJiangMaxCount - deftvalue;
				MaxValue = 1;
				break;

			// The produce tiers share ProduceSize with targets of 1, 5 and 10.
			case ChengJiuType.ChengJiuType_produce1:
				curvalue = chengjiumg.ProduceSize - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_produce5:
				curvalue = chengjiumg.ProduceSize - deftvalue;
				MaxValue = 5;
				break;
			case ChengJiuType.ChengJiuType_produce10:
				curvalue = chengjiumg.ProduceSize - deftvalue;
				MaxValue = 10;
				break;

			// Each xingzuo type reads its own XingZuoCount_ counter with a target of 1.
			case ChengJiuType.ChengJiuType_xingzuo_shuiping:
				curvalue = chengjiumg.XingZuoCount_shuiping - deftvalue;
				MaxValue = 1 ;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_shuangyu:
				curvalue = chengjiumg.XingZuoCount_shuangyu - deftvalue;
				MaxValue = 1 ;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_baiyang:
				curvalue = chengjiumg.XingZuoCount_baiyang - deftvalue;
				MaxValue = 1 ;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_jinniu:
				curvalue = chengjiumg.XingZuoCount_jinniu - deftvalue;
				MaxValue = 1 ;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_shuangzi:
				curvalue = chengjiumg.XingZuoCount_shuangzi - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_juxie:
				curvalue = chengjiumg.XingZuoCount_juxie - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_shizi:
				curvalue = chengjiumg.XingZuoCount_shizi - deftvalue;
				MaxValue = 1 ;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_chunv:
				curvalue = chengjiumg.XingZuoCount_chunv - deftvalue;
				MaxValue = 1 ;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_tiancheng:
				curvalue = chengjiumg.XingZuoCount_tiancheng - deftvalue;
				MaxValue = 1 ;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_tianxie:
				curvalue = chengjiumg.XingZuoCount_tianxie - deftvalue;
				MaxValue = 1 ;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_sheshou:
				curvalue = chengjiumg.XingZuoCount_sheshou - deftvalue;
				MaxValue = 1;
				break;
			case ChengJiuType.ChengJiuType_xingzuo_mojie:
				curvalue = chengjiumg.XingZuoCount_mojie - deftvalue;
				MaxValue = 1 ;
				break;
			

			// ChengJiuType_all never counts up here: cur is fixed at 0 against a target of 1.
			case ChengJiuType.ChengJiuType_all:
				curvalue = 0;
				MaxValue = 1;
				break;
		}
		// A type with no case leaves curvalue at 0 and MaxValue at whatever it held before, which
		// is 0 on a fresh instance.
		cur = curvalue;
		max = MaxValue;
	}
}
