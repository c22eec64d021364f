/*
 * Holds one FangChanType entry with its BuyDate and BuyPrice, which are saved and loaded as XML
 * attributes. GetSellPrice starts from the base price in PeopleInfoEnum and scales it by a
 * day-seeded random factor from PriceRange plus a capped rise based on the in-game years since the
 * start year. GetWeiHuCost then derives its cost from that sell price.
 */
using System;
using UnityEngine;

public class FangChanInfo:CellDataInfo
{
	public FangChanInfo():base()
	{}

	public FangChanType FangchanType
	{
		get;
		set;
	}

	// 购买的时间day
	public int BuyDate
	{
		get;
		set;
	}

	// 购买的价格
	public long BuyPrice
	{
		get;
		set;
	}
	// 波动
	/// <summary>
	/// 涨跌范围
	/// </summary>
	/// <returns>The range.</returns>
	public float PriceRange ()
	{
		float range = 0f;
		int curday = Game.GameDataManager.Day;
		int seeddata = curday + (int)FangchanType + Game.GameDataManager.GetGameInitSeed();
		// Seeding with the day, the type and the game seed makes every call on the same day return
		// the same factor for the same type.
		UnityEngine.Random.InitState (seeddata);
		range = UnityEngine.Random.Range(0.9f , 1.1f);
		// About one draw in ten, since Range(0,100) yields 0 to 99, widens the factor to between
		// 0.7 and 1.3.
		if(UnityEngine.Random.Range (0,100) < 10)
		{
			range = UnityEngine.Random.Range(0.7f , 1.3f);
		}
		GlobaleData.ResetRandSeed ();
		return range;
	}

	#region ClassName

	public string GetDes ()
	{
		return PeopleInfoEnum.GetFangChanInfoStu (FangchanType).des;
	}

	/// <summary>
	/// Gets the name.
	/// </summary>
	/// <returns>The name.</returns>
	public override string GetName ()
	{
		return PeopleInfoEnum.GetFangChanInfoStu (FangchanType).name;
	}

	/// <summary>
	/// 购买消耗体力
	/// </summary>
	/// <returns>The need ti li.</returns>
	public int GetNeedTiLi ()
	{
		return 55;
	}

	public long GetSellPrice ()
	{
		float range = PriceRange ();
		//获得购买价格
		long gamedayprice = PeopleInfoEnum.GetFangChanInfoStu(FangchanType).price;
		// 价格波动
		TimeInfo timeinfo = Game.GameDataManager.GetTimeInfo();
		int startyear = GlobaleData.GetBeginYear();
		timeinfo.year -= startyear; //相差的年限
		
		// v = k * x + b   
		float k = 2.2f; 
		float up = GlobaleData.LinearFunc(0 , 1000 , 0 , k , timeinfo.year);
		up = Mathf.Min (up , k);
		up = Mathf.Max (0 , up);
		
		long sellprice = (long)((range + up) * gamedayprice);
		// 取整数
		sellprice = (sellprice / 5000) * 5000;
		return sellprice;
	}
	
	public long GetWeiHuCost ()
	{
		long houseprice = GetSellPrice ();

		int ptypespeed = (int)FangchanType * 50; // 房子品质越高 维护价格越贵
		// The divisor shrinks as the type value grows; for example, type 2 gives 7798. The result
		// is then rounded down to tens and never goes below 150.
		long huweiprice = houseprice / (7898 - ptypespeed);
		// 取整数
		huweiprice = (huweiprice / 10) * 10;
		huweiprice = (long)Mathf.Max(150 , huweiprice);
		return huweiprice;
	}
	#endregion


	#region 接口
	public override string Save ()
	{
		return string.Format ("<fangchan type=\"{0}\" buyday=\"{1}\" buyprice=\"{2}\" ></fangchan>" , (int)FangchanType , BuyDate , BuyPrice);
	}

	public override void Open (System.Xml.XmlElement peoElm)
	{
		this.FangchanType = (FangChanType)int.Parse (peoElm.GetAttribute ("type"));
		this.BuyDate = int.Parse (peoElm.GetAttribute ("buyday"));
		this.BuyPrice = long.Parse (peoElm.GetAttribute ("buyprice"));
	}
	#endregion
}
