using UnityEngine;
using System.Xml;

/// <summary>
/// 基因 Info
/// </summary>
public class GeneInfo:CellDataInfo
{
	// 初始lvl
	const int initlvl = 2586;
	private int level;
	// 升级结束时间
	public int upgradeEndTime;

	public GeneInfo():base()
	{
	}

	public GeneType Genetype
	{
		get;
		set;
	}

	/// <summary>
	/// 是否解锁
	/// </summary>
	/// <value><c>true</c> if this instance is unlock; otherwise, <c>false</c>.</value>
	public bool IsUnLock
	{
		get;
		set;
	}

	/// <summary>
	/// The stored level is offset by initlvl, so a newly unlocked gene reports level 0.
	/// </summary>
	public int GetLevel()
	{
		// level is 0 until UnLock or Open runs, so this returns a large negative number before
		// then.
		return level - initlvl;
	}

	private void AddLvl ()
	{
		level += 1;
	}

	private void InitLevel ()
	{
		level = initlvl;
	}



	#region Upgrade
	/// <summary>
	/// 解锁
	/// </summary>
	public void UnLock()
	{
		InitLevel ();
		IsUnLock = true;
	}

	/// <summary>
	/// timerate scales the cooldown, but the result is at least 1 day; the end day counts the
	/// current day, so a 1-day upgrade ends today.
	/// </summary>
	public void BeginUpgrade (float timerate)
	{
		int cd = GetUpGradeCD();
		cd = (int)(timerate * cd);
		cd = Mathf.Max (1, cd);
		upgradeEndTime = Game.GameDataManager.Day + cd - 1;
	}

	public int GetUpGradeCD()
	{
		// Cooldown rises by 90 days every 4 levels, e.g. level 5 gives 180, capped at 1440.
		int cd = (GetLevel ()/4 + 1) * 90;
		cd = Mathf.Min (1440 , cd);
		return cd;
	}

	/// <summary>
	/// 每次升级消耗
	/// </summary>
	/// <returns>The up grade cost.</returns>
	public long GetUpGradeCost ()
	{
		// 基因基础消耗 55000元
		long cost = (GetLevel() + 1) * 55000;

		// Gene types 0 to 6 form the appearance group and share its pricing.
		if(GeneType.GeneType_qs <= Genetype && Genetype <= GeneType.GeneType_xq)
		{
			cost = (GetLevel() + 1) * 125000; // 外貌基因类加价2.25倍
		}
		else if(Genetype == GeneType.GeneType_cs)
		{
			cost = (GetLevel() + 1) * 70000;// 长寿基因类加价1.27倍
		}
		else
		{
			cost = (GetLevel() + 1) * 20000;// 事业基因类降价0.36倍
		}

		return cost;
	}

	/// <summary>
	/// 基因解锁消耗
	/// </summary>
	/// <returns>The un lock cost.</returns>
	public long GetUnLockCost()
	{
		long unlocknum = 100000; // 解锁消耗

		if(GeneType.GeneType_qs <= Genetype && Genetype <= GeneType.GeneType_xq)
		{
			unlocknum = 80000;
		}
		else if(Genetype == GeneType.GeneType_cs)
		{
			unlocknum = 120000;
		}
		else
		{
			unlocknum = 40000;
		}
		return unlocknum;
	}

	/// <summary>
	/// 获取基因最大等级
	/// </summary>
	/// <returns>The max gene lvl.</returns>
	public int GetMaxGeneLvl ()
	{
		return 99; 
	}

	/// <summary>
	/// Jie the du end settlementt.
	/// </summary>
	public void JiDuEndSettlementt()
	{
		// An end time of 0 means no upgrade is running.
		if(0 < upgradeEndTime) // 说明正在升级
		{
			int curday = Game.GameDataManager.Day;
			int timesub = this.upgradeEndTime - curday;
			if(timesub <= 0)
			{
				AddLvl ();
				upgradeEndTime = 0;
			}
		}
	}

	public int GetUpgradeTime ()
	{
		int curday = Game.GameDataManager.Day;
		int timesub = upgradeEndTime - curday;
		if(timesub <= 0)
		{
			return 0;
		}
		return timesub;
	}

	/// <summary>
	/// 是否升级完成
	/// </summary>
	/// <returns><c>true</c>, if upgrade finish was ised, <c>false</c> otherwise.</returns>
	public bool IsUpgradeFinish () 
	{
		int curday = Game.GameDataManager.Day;
		int timesub = upgradeEndTime - curday;
		if(timesub <= 0)
		{
			return true;
		}
		return false;
	}

	public override string GetName ()
	{
		return PeopleInfoEnum.GetGeneInfoStruct (Genetype).name;
	}

	/// <summary>
	/// Gets the des.
	/// </summary>
	/// <returns>The des.</returns>
	public string GetDes ()
	{
		string desformat = PeopleInfoEnum.GetGeneInfoStruct(Genetype).des;
		return string.Format (desformat , GetEffectValue ());
	}

	/// <summary>
	/// 基因对生活质量的影响
	/// </summary>
	/// <returns>The effect value.</returns>
	public int GetEffectValue ()
	{
		int re = GetLevel ();
		if(GeneType.GeneType_qs <= Genetype && Genetype <= GeneType.GeneType_xq)
		{
			re = re *1;
		}
		else if(Genetype == GeneType.GeneType_cs)
		{
			re = re *1;
		}
		else
		{
			re = re * 2;
		}
		re = Mathf.Min (GetMaxGeneLvl() , re);
		return re;
	}
	#endregion

	#region 存档
	/// <summary>
	/// Saves the raw offset level, so Open restores it unchanged and the offset stays consistent.
	/// </summary>
	public override string Save ()
	{
		return string.Format ("<gene type=\"{0}\" isunlock=\"{1}\" uptime=\"{2}\" lvl=\"{3}\"></gene>",(int)Genetype , IsUnLock ? 1 : 0 , upgradeEndTime , level);
	}

	public override void Open (System.Xml.XmlElement peoElm)
	{
		this.Genetype = (GeneType)int.Parse (peoElm.GetAttribute ("type"));
		this.IsUnLock =  int.Parse (peoElm.GetAttribute ("isunlock")) == 1;
		this.upgradeEndTime =  int.Parse (peoElm.GetAttribute ("uptime"));
		this.level =  int.Parse (peoElm.GetAttribute ("lvl"));
	}
	#endregion
}
