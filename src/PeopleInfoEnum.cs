/*
 * Static lookup tables that turn enum values and level numbers into display text, resource paths
 * and configuration structs, together with a few rules for school length, random birthdays, jobs
 * and places, family terms and star signs. Most lookups cast the enum to an int, use it as a
 * position in a parallel array, and clamp it to the array's ends instead of letting the index
 * throw. Several arrays end with an "unKonw" entry, so values past the end land on it. Family
 * terms are chosen by comparing two PeopleInfo objects (spouse and lover IDs, birth days, sex
 * flags, FollowID) and turned into text through GetChengHu. Day values are built from
 * GlobaleData.MonthNum and GlobaleData.YearNum, so RandomBirthday, GetSchoolDay and GetXingZuo
 * share one calendar encoding.
 */
using System.Collections.Generic;
using UnityEngine;

public class PeopleInfoEnum
{
	/// <summary>
	/// Fallback text that GetYongDongType, GetYongDongDes, GetWorkDesType and GetSchoolType return
	/// when the enum value is negative; it is the same text as the last entry of those arrays, so
	/// negative and too-large values give the same result.
	/// </summary>
	private const string unkonwstr = "unKonw";

	/** 工作行为枚举 */
	private static string[] worktermtype = new string[] { "情商", "智商", "颜值", "良心", "健康", "名声", "心情", "学历", "年龄上限", "知识水平", "领导满意度"};

	/** 称呼枚举 */
	private static string[] chenghu = new string[] { "父亲", "母亲", "继父", "继母", "哥哥", "姐姐", "弟弟", "妹妹", "爷爷", 
								"奶奶", "外公", "外婆", "子女", "妻子", "丈夫", "私生子", "知己", "男朋友", "女朋友", "自己"};

	/// <summary>
	/// Every field is static and the constructor does nothing, so an instance carries no state;
	/// callers use the static members directly.
	/// </summary>
	public PeopleInfoEnum()
	{

	}

	/** 学校等级数据 */
	public static int GetSchoolLearnLvlMax(SchoolType type)
	{
		// Learning cap is a per-year base for the school type times its year count from
		// GetSchoolYearNum, e.g. School_chuzhong gives 20000 * 3 = 60000 and School_xiaoxue gives
		// 10000 * 6 = 60000; a type not listed in the switch keeps 0.
		int learnLvlMax = 0;
		int yearnum = PeopleInfoEnum.GetSchoolYearNum(type);
		switch (type)
		{
			case SchoolType.School_youeryuan:
				learnLvlMax = 1000 * yearnum;
				break;
			case SchoolType.School_xiaoxue:
				learnLvlMax = 10000 * yearnum;
				break;
			case SchoolType.School_chuzhong:
				learnLvlMax = 20000 * yearnum;
				break;
			case SchoolType.School_gaozhong:
				learnLvlMax = 30000 * yearnum;
				break;
			case SchoolType.School_daxue:
				learnLvlMax = 40000 * yearnum;
				break;
		}
		return learnLvlMax;
	}
	/** 学校长度时间 total days */
	public static int GetSchoolDay(SchoolType type)
	{
		// Total length in days is years times GlobaleData.YearNum, e.g. School_daxue gives 4 *
		// YearNum; it relies on GetSchoolYearNum returning 1 for unlisted types, so the result is
		// never 0 for a non-zero YearNum.
		return PeopleInfoEnum.GetSchoolYearNum(type) * GlobaleData.YearNum;
	}
	/** 学校持续年数 */
	public static int GetSchoolYearNum(SchoolType type)
	{
		// Starts at 1 so a SchoolType not listed in the switch still counts as a one-year school
		// rather than zero.
		int yearnum = 1;
		switch (type)
		{
			case SchoolType.School_youeryuan:
				yearnum = 1;
				break;
			case SchoolType.School_xiaoxue:
				yearnum = 6;
				break;
			case SchoolType.School_chuzhong:
				yearnum = 3;
				break;
			case SchoolType.School_gaozhong:
				yearnum = 3;
				break;
			case SchoolType.School_daxue:
				yearnum = 4;
				break;
		}
		return yearnum;
	}

	/** 随机生日 */
	public static int RandomBirthday()
	{
		// Unity's integer Random.Range excludes its upper bound, so the month part is 0 to 11 and
		// the day part 1 to 29; the result is month * MonthNum + day, the same day-of-year
		// encoding that GetXingZuo reads back as (month - 1) * MonthNum + day.
		return UnityEngine.Random.Range(0, 12) * GlobaleData.MonthNum +  UnityEngine.Random.Range(1, 30);
	}

	/** 随机工作 */
	public static WorkType RandomWorkType(bool sex)
	{
		// With the exclusive upper bound the draw yields values 1 to 32, so value 0 (the "---"
		// entry of workType) and value 33 (its trailing "unKonw" entry) are never produced.
		int minnum = 1;
		int maxnum = 33;
		WorkType worktype = (WorkType)Random.Range(minnum, maxnum);
		// A true sex flag that draws WorkType_chengxuyuan gets one more draw; that second result
		// is kept whatever it is, including the same value.
		if(sex && worktype == WorkType.WorkType_chengxuyuan)
		{
			worktype = (WorkType)Random.Range(minnum, maxnum);
		}
		// Mirror of the check above: a false sex flag that draws WorkType_hushi gets one more
		// draw, and that second result is kept as is.
		if(!sex && worktype == WorkType.WorkType_hushi)
		{
			worktype = (WorkType)Random.Range(minnum, maxnum);
		}
		return worktype;
	}

	/** 称呼 特殊关系 */
	public static ChengHuType GetTeSuGuanXi(PeopleInfo selfinfo, PeopleInfo target)
	{
		bool targetsex = target.Sex;
		int targetid = target.PeoPleID;
		// The spouse check runs before the lover check, so someone who is both spouse and lover
		// always gets a spouse term; the term depends on the target's sex flag, true giving
		// ChengHuType_qizi.
		if(selfinfo.SpouseID == targetid)
		{
			return targetsex ? ChengHuType.ChengHuType_qizi : ChengHuType.ChengHuType_jiaren;
		}
		// For a lover, a living spouse of selfinfo (Spouse() not null and not dead) overrides the
		// sex-based term with ChengHuType_dixiaqingren; a missing or dead spouse falls through to
		// the girlfriend/boyfriend choice.
		if(selfinfo.IsLovers(target.PeoPleID))
		{
			PeopleInfo spouse = selfinfo.Spouse();
			if(spouse != null && !spouse.IsDead())
			{
				return ChengHuType.ChengHuType_dixiaqingren;
			}
			return targetsex ? ChengHuType.ChengHuType_nvpengyou : ChengHuType.ChengHuType_nanpengyou;
		}
		// Neither spouse nor lover gives ChengHuType_null, which callers can treat as "no special
		// relation".
		return ChengHuType.ChengHuType_null;
	}

	/// <summary>
	/// Same mapping as the spouse branch of GetTeSuGuanXi, but keyed on the caller's own sex flag:
	/// true gives ChengHuType_jiaren, false gives ChengHuType_qizi, i.e. the inverse of the line
	/// that keys on the spouse's flag.
	/// </summary>
	public static ChengHuType GetSpouseChengHu(bool selfSex)
	{
		return (selfSex ? ChengHuType.ChengHuType_jiaren : ChengHuType.ChengHuType_qizi);
	}

	/// <summary>
	/// Text form of GetSpouseChengHu, going through GetChengHu and its clamping.
	/// </summary>
	public static string GetSpouseChengHuStr(bool selfSex)
	{
		return PeopleInfoEnum.GetChengHu(PeopleInfoEnum.GetSpouseChengHu(selfSex));
	}

	/** 兄弟称呼 */
	public static ChengHuType GetBrotherChengHu(PeopleInfo selfinfo, PeopleInfo brother)
	{
		// A smaller DateOfBirth means born earlier, so isbig is true when the sibling is older;
		// e.g. self 500 and brother 300 gives gege or jiejie. Equal birth days make isbig false,
		// so a same-day sibling gets the younger term.
		int selfBirth = selfinfo.DateOfBirth;
		int brotherBirth = brother.DateOfBirth;
		bool isbig = selfBirth > brotherBirth;
		bool sex = brother.Sex;
		if(sex)
		{
			return isbig ? ChengHuType.ChengHuType_jiejie : ChengHuType.ChengHuType_meimei;
		}
		return isbig ? ChengHuType.ChengHuType_gege : ChengHuType.ChengHuType_didi;
	}

	/** 长辈称呼 */
	public static ChengHuType GetParentsChengHu(PeopleInfo selfinfo, PeopleInfo parents)
	{
		// Decides whether this parent is the one selfinfo follows (birth parent term) or a
		// step-parent term. FollowID 0 treats both parents as followed, FollowID 1 follows only
		// the parent whose Sex is false, and any other value follows only the parent whose Sex is
		// true, since isman is fixed at true.
		bool isman = true;
		bool isFollowParents = false;
		int FollowID = selfinfo.FollowID;
		bool sex = parents.Sex;
		if(FollowID == 0)
		{
			isFollowParents = true;
		}
		else if(FollowID == 1)
		{
			isFollowParents = !sex;
		}
		else
		{
			isFollowParents = (sex == isman);
		}
		// A true Sex flag picks between ChengHuType_made and ChengHuType_jimu, a false one between
		// ChengHuType_pade and ChengHuType_jifu, using the follow decision made above.
		if(sex)
		{
			return isFollowParents ? ChengHuType.ChengHuType_made : ChengHuType.ChengHuType_jimu;
		}
		return isFollowParents ? ChengHuType.ChengHuType_pade : ChengHuType.ChengHuType_jifu;
	}

	/** 根据类型获取工作条件类型字符串 */
	public static string GetWorkTermType(WorkTermType type)
	{
		// Values 11 to 18 are sport requirements: the sport index is the value's offset from
		// WorkTermType_yundong, and the text names the sport and the title of its highest level
		// (GetMaxLevel - 1, since levels are zero-based).
		if((int)type >= 11 && (int)type <= 18)
		{
			YunDongType yundongType = (YunDongType)((int)type - (int)WorkTermType.WorkTermType_yundong);
			int yundonglvl = YunDongInfo.GetMaxLevel(yundongType);
			string jibiestr = YunDongInfo.GetYunDongLvlStr(yundongType, yundonglvl - 1);
			return string.Format("{0} 达到 “{1}” 水平", GetYongDongType(yundongType), jibiestr);
		}
		// Every other value indexes the 11-entry worktermtype array; negatives clamp to entry 0
		// and anything above 10 that is outside the sport range clamps to entry 10.
		int index = (int)type;
		int maxlength = worktermtype.Length;
		index = Mathf.Max(0, index);
		index = Mathf.Min(maxlength - 1, index);
		return worktermtype[index];
	}


	/** 根据类型获取角色类型字符串 */
	public static string GetChengHu(ChengHuType type)
	{
		// Negative types return "???" instead of being clamped; non-negative ones index the
		// 20-entry chenghu array, and anything at 19 or above returns the last entry.
		if((int)type < 0)
		{
			return "???";
		}
		int index = (int)type;
		int maxlength = chenghu.Length;
		index = Mathf.Max(0, index);
		index = Mathf.Min(maxlength - 1, index);
		return chenghu[index];
	}

	/** 基因类型配置 */
	private static GeneInfoStruct[] geneinfoarr = new GeneInfoStruct[]
	{
		new GeneInfoStruct(GeneType.GeneType_qs, "情商基因", "初始情商值 +{0}"),
		new GeneInfoStruct(GeneType.GeneType_zs, "智商基因", "初始智商值 +{0}"),
		new GeneInfoStruct(GeneType.GeneType_yz, "颜值基因", "初始颜值值 +{0}"),
		new GeneInfoStruct(GeneType.GeneType_lx, "良心基因", "初始良心值 +{0}"),
		new GeneInfoStruct(GeneType.GeneType_jk, "健康基因", "初始健康值 +{0}"),
		new GeneInfoStruct(GeneType.GeneType_ms, "名声基因", "初始名声值 +{0}"),
		new GeneInfoStruct(GeneType.GeneType_xq, "心情基因", "初始心情值 +{0}"),
		new GeneInfoStruct(GeneType.GeneType_cs, "长寿基因", "生命上限 +{0}年"),
		new GeneInfoStruct(GeneType.GeneType_birthgirl, "生女孩基因", "生女孩子的几率 +{0}‰ (千分之)"),
		new GeneInfoStruct(GeneType.GeneType_birthboy, "生男孩基因", "生男孩子的几率 +{0}‰ (千分之)"),
		new GeneInfoStruct(GeneType.GeneType_birth_2, "双胞胎基因", "生双胞胎几率 +{0}‰ (千分之)"),
		new GeneInfoStruct(GeneType.GeneType_birth_3, "三胞胎基因", "生三胞胎几率 +{0}‰ (千分之)"),
		new GeneInfoStruct(GeneType.GeneType_birth_4, "四胞胎基因", "生四胞胎几率 +{0}‰ (千分之)"),
		new GeneInfoStruct(GeneType.GeneType_birth_5, "五胞胎基因", "生五胞胎几率 +{0}‰ (千分之)"),
		new GeneInfoStruct(GeneType.GeneType_birth_6, "六胞胎基因", "生六胞胎几率 +{0}‰ (千分之)"),
		new GeneInfoStruct(GeneType.GeneType_birth_7, "七胞胎基因", "生七胞胎几率 +{0}‰ (千分之)"),
		new GeneInfoStruct(GeneType.GeneType_birth_8, "八胞胎基因", "生八胞胎几率 +{0}‰ (千分之)")
	};
	/// <summary>
	/// Clamped to the 17 entries of geneinfoarr, so a value below 0 returns the first gene and a
	/// value above 16 returns the last; the lookup goes by position, so the array order has to
	/// follow the GeneType values.
	/// </summary>
	public static GeneInfoStruct GetGeneInfoStruct(GeneType type)
	{
		int index = (int)type;
		int maxlength = geneinfoarr.Length;
		index = Mathf.Max(0, index);
		index = Mathf.Min(maxlength - 1, index);
		return geneinfoarr[index];
	}

	/** 工作活动配置 */
   	private static WorkActivityStruct[] worklactivity = new WorkActivityStruct[]
	{
		new WorkActivityStruct(WorkActivityType.activity_chifan, "请领导喝酒吃饭", "没有什么是吃一顿解决不了的，如果有，那就多吃几顿吧"),
		new WorkActivityStruct(WorkActivityType.activity_huilu, "给领导送礼", "必先投其所好，然后得制其命"),
		new WorkActivityStruct(WorkActivityType.activity_paimapi, "给领导拍马屁", "人们往往都能记住那些自己爱听的信息"),	
		new WorkActivityStruct(WorkActivityType.activity_nuliwork, "拼命工作", "只要我够努力，老板一定会过上他想要的生活！"),	
		new WorkActivityStruct(WorkActivityType.activity_lizhi, "申请离职", "世界那么大，我想去看看"),	
		new WorkActivityStruct(WorkActivityType.activity_uplvl, "申请晋升", "老板，你过来！我想和你谈谈")	
	};
	/// <summary>
	/// Clamped to the six entries of worklactivity by position; the WorkActivityType stored in each
	/// struct is not consulted.
	/// </summary>
	public static WorkActivityStruct GetWorkActivity(WorkActivityType type)
	{
		int index = (int)type;
		int maxlength = worklactivity.Length;
		index = Mathf.Max(0, index);
		index = Mathf.Min(maxlength - 1, index);
		return worklactivity[index];
	}

	/** 学校活动配置 */
   	private static SchoolActivityStruct[] schoolactivity = new SchoolActivityStruct[]
	{
		new SchoolActivityStruct(SchoolActivityType.activity_study, "努力学习", "两耳不闻窗外事,一心只读圣贤书"),
		new SchoolActivityStruct(SchoolActivityType.activity_paiyipai, "你拍一我拍一", "你拍一，我拍一，一个小孩坐飞机;你拍二，我拍二，两个小孩梳小辫"),
		new SchoolActivityStruct(SchoolActivityType.activity_dahuilang, "大灰狼来了", "老师扮演大灰太狼，学生扮演小羊"),
		new SchoolActivityStruct(SchoolActivityType.activity_dunluobo, "萝卜蹲", "白萝卜蹲白萝卜蹲完红萝卜蹲"),
		new SchoolActivityStruct(SchoolActivityType.activity_laoyinxiaoji, "老鹰抓小鸡", "一人做“老鹰”，排头做“母鸡”，其余做“小鸡”"),
		new SchoolActivityStruct(SchoolActivityType.activity_mutouren, "木头人", "我们都是木头人，不许说话不许动，不许走路不许笑！"),
		new SchoolActivityStruct(SchoolActivityType.activity_zuomicang, "捉迷藏", "蒙住眼睛寻找躲藏者的游戏"),
		new SchoolActivityStruct(SchoolActivityType.activity_diushoujuan, "丢手绢", "丢，丢，丢手绢，轻轻的放在小朋友的后面大家不要告诉他"),
		new SchoolActivityStruct(SchoolActivityType.activity_paomeizi, "泡妹子", "没遇见你之前，我，随遇而安，遇见你之后，我，以你为安"),
		new SchoolActivityStruct(SchoolActivityType.activity_paoshuaige, "泡帅哥", "你最好一无所有，然后让我做你的全部"),
		new SchoolActivityStruct(SchoolActivityType.activity_tiaosheng, "跳绳", "是一人或众人在一根环摆的绳中做各种跳跃动作的运动游戏"),
		new SchoolActivityStruct(SchoolActivityType.activity_tiaosheng, "绕口令", "绕口令又称急口令、吃口令、拗口令等。是一种民间传统的语言游戏"),
		new SchoolActivityStruct(SchoolActivityType.activity_tiaosheng, "猜谜语", "指暗射事物或文字等供人猜测的隐语"),
		new SchoolActivityStruct(SchoolActivityType.activity_tiaosheng, "踢键子", "是一项简便易行的健身运动，是一项传统民间体育活动"),
		new SchoolActivityStruct(SchoolActivityType.activity_tiaosheng, "打弹珠", "一种流行于20世纪下半叶的儿童游戏"),
		new SchoolActivityStruct(SchoolActivityType.activity_tiaosheng, "唱歌", "以有节奏的音调发出美妙的声音，给人以享受"),
		new SchoolActivityStruct(SchoolActivityType.activity_tiaosheng, "篮球", "是奥运会核心比赛项目，是以手为中心的身体对抗性体育运动"),
		new SchoolActivityStruct(SchoolActivityType.activity_tiaosheng, "足球", "是一项以脚为主，控制和支配球的体育运动项目,被称为“世界第一运动”"),
		new SchoolActivityStruct(SchoolActivityType.activity_tiaosheng, "羽毛球", "羽毛球运动是起源于印度，形成于英国")
	};
	/// <summary>
	/// Clamped to the 19 entries of schoolactivity by position. From the twelfth entry on, each
	/// struct carries activity_tiaosheng as its own type field, so callers must use the array
	/// position, not that field, to tell those activities apart.
	/// </summary>
	public static SchoolActivityStruct GetSchoolActivity(SchoolActivityType type)
	{
		int index = (int)type;
		int maxlength = schoolactivity.Length;
		index = Mathf.Max(0, index);
		index = Mathf.Min(maxlength - 1, index);
		return schoolactivity[index];
	}

	/** 公司名称 */
	private static string[] ProduceName = new string[]
	{
		"爱心蛋糕坊", "便民超市", "牛仔服装厂", "氪金游戏公司", "KakaKu大酒店", "超级医院", "一流学校", "超级跑车", "煤矿厂", "石油公司"
	};
	/// <summary>
	/// Clamped to the ten company names by position, so a value past the end returns the last name.
	/// </summary>
	public static string GetProduceName(ProduceType type)
	{
		int index = (int)type;
		int maxlength = ProduceName.Length;
		index = Mathf.Max(0, index);
		index = Mathf.Min(maxlength - 1, index);
		return ProduceName[index];
	}

	/** 房产信息配置 */
	private static FangChanInfoStruct[] fangChanstu = new FangChanInfoStruct[]
	{
		new FangChanInfoStruct(FangChanType.FangChanType_taoyi, 50 * 10000, "旭辉上城 一室一厅", "建筑面积30㎡的一室一厅"),
		new FangChanInfoStruct(FangChanType.FangChanType_taoer, 110 * 10000, "天岳一号 二室一厅", "建筑面积65㎡的二室一厅"),
		new FangChanInfoStruct(FangChanType.FangChanType_taosan, 150 * 10000, "现代城 三室一厅", "建筑面积95㎡的三室一厅"),
		new FangChanInfoStruct(FangChanType.FangChanType_taosi, 200 * 10000, "滨江华府 四室一厅", "建筑面积140㎡的四室一厅"),
		new FangChanInfoStruct(FangChanType.FangChanType_xinghe, 500 * 10000, "星河one别墅", ""),
		new FangChanInfoStruct(FangChanType.FangChanType_taohuayuan, 800 * 10000, "桃花源别墅", ""),
		new FangChanInfoStruct(FangChanType.FangChanType_guojishengtai, 1000 * 10000, "国际生态新城别墅", ""),
		new FangChanInfoStruct(FangChanType.FangChanType_yuanshanxiaouan, 1500 * 10000, "原山小院别墅", ""),
		new FangChanInfoStruct(FangChanType.FangChanType_feicuiwan, 2500 * 10000, "翡翠湾别墅", ""),
		new FangChanInfoStruct(FangChanType.FangChanType_meiguiyuan, 3000 * 10000, "玫瑰园别墅", ""),
		new FangChanInfoStruct(FangChanType.FangChanType_qushuifenghe, 4000 * 10000, "曲水风和别墅", ""),
		new FangChanInfoStruct(FangChanType.FangChanType_jiuquhe, 4500 * 10000, "九曲河别墅", ""),
		new FangChanInfoStruct(FangChanType.FangChanType_changtanyuanlu, 6000 * 10000, "长滩原麓别墅", ""),
		new FangChanInfoStruct(FangChanType.FangChanType_tianyuanmuge, 7000 * 10000, "田园牧歌别墅", ""),
		new FangChanInfoStruct(FangChanType.FangChanType_jinxiuxian, 8000 * 10000, "锦绣玺岸别墅", ""),
		new FangChanInfoStruct(FangChanType.FangChanType_aerle, 9000 * 10000, "阳光阿尔勒别墅", ""),
		new FangChanInfoStruct(FangChanType.FangChanType_zhongjuntianxi, 10000 * 10000, "中俊天玺别墅", ""),
		new FangChanInfoStruct(FangChanType.FangChanType_nanshanyuanzi, 15000 * 10000, "南山院子别墅", ""),
	};
	/// <summary>
	/// Prices in the table are written as amounts times 10000, e.g. the first entry costs 500000;
	/// only the upper end is clamped here, so values above 17 return the last property.
	/// </summary>
	public static FangChanInfoStruct GetFangChanInfoStu(FangChanType type)
	{
		int index = (int)type;
		int maxlength = fangChanstu.Length;
		index = Mathf.Min(maxlength - 1, index);
		return fangChanstu[index];
	}
	/// <summary>
	/// Nine entries whose last is "unKonw"; GetYongDongType clamps to it on the high side and
	/// returns unkonwstr for negatives, so both out-of-range directions give the same text.
	/// </summary>
	private static string[] yunDongType = new string[] { "跑步", "中国象棋", "围棋", "武术", "乒乓球", "瑜伽", "扑克", "麻将", "unKonw" };
	public static string GetYongDongType(YunDongType type)
	{
		int index = (int)type;
		if(index < 0)
		{
			return unkonwstr;
		}
		int maxlength = yunDongType.Length;
		index = Mathf.Min(maxlength - 1, index);
		return yunDongType[index];
	}

	/// <summary>
	/// Descriptions in the same order as yunDongType, with the same trailing "unKonw" entry and the
	/// same clamping in GetYongDongDes.
	/// </summary>
	private static string[] yunDongDes = new string[] { 
		"跑步是日常方便的一种体育锻炼方法，是有氧呼吸的有效运动方式", 
		"中国象棋是起源于中国的一种棋，属于二人对抗性游戏，在中国有着悠久的历史", 
		"围棋，一种策略型两人棋类游戏，中国古时称“弈”，西方名称“Go”", 
		"武术是古代军事战争一种传承的技术。习武可以强身健体，亦可以防御敌人进攻", 
		"乒乓球被称为中国的“国球”，是一种世界流行的球类体育项目", 
		"瑜伽是一个非常古老的能量知识修炼方法，集哲学、科学和艺术于一身", 
		"扑克是流行全世界的一种可娱乐可赌博的纸质玩具", 
		"麻将是一种中国古发明的博弈游戏", 
		"unKonw" };
	public static string GetYongDongDes(YunDongType type)
	{
		int index = (int)type;
		if(index < 0)
		{
			return unkonwstr;
		}
		int maxlength = yunDongDes.Length;
		index = Mathf.Min(maxlength - 1, index);
		return yunDongDes[index];
	}

	/// <summary>
	/// 34 entries: position 0 "---" for no job, positions 1 to 32 the jobs that RandomWorkType can
	/// draw, position 33 "unKonw". The array order has to match the WorkType values because lookup
	/// is by position.
	/// </summary>
	private static string[] workType = new string[]
	{
		"---", "厨师", "普通工人", "小学老师", "初中老师", "高中老师", "大学老师", "大学教授", "护士", "医生", "销售人员", "销售经理", "部门经理",
		"程序员", "游戏策划", "美工", "司机", "公务员", "清洁工", "服务员", "会计", "警察", "鉴黄师", "游戏主播", "演员",
		"马拉松选手", "象棋大师", "围棋大师", "武术大师", "乒乓球国手", "瑜伽大师", "扑克大师", "麻将大师", "unKonw"
	};

	/// <summary>
	/// Only the upper end is clamped, so values above 33 return the "unKonw" entry.
	/// </summary>
	public static string GetWorkType(WorkType type)
	{
		int index = (int)type;
		int maxlength = workType.Length;
		index = Mathf.Min(maxlength - 1, index);
		return workType[index];
	}

	/// <summary>
	/// Parallel to workType entry for entry (34 each), so the same WorkType value gives a job name
	/// and its description.
	/// </summary>
	private static string[] workDesType = new string[]
	{
		"没有工作的人，也高大上的称为“自由职业者”", 
		"以烹饪为职业、以烹制菜点为主要工作内容的人", 
		"从事体力或技术劳动的人", 
		"对小学生进行教育教学的老师", 
		"对初中生进行教育教学的老师", 
		"对高中生进行教育教学的老师", 
		"对大学生进行教育教学的老师", 
		"对大学生生进行教育教学的教授", 
		"在医院从事护理工作的白衣天使", 
		"在医院为患者诊脉看病大夫", 
		"指直接进行销售的人员", 
		"指直接进行销售的人员的经理",
		"协调部门内和企业内的资源调配的管理人员",
		"从事游戏开发的工作人员,天天被玩家催更，头发与实力称反比，比如kakaku",
		"电子游戏开发团队中负责游戏玩法、游戏平衡性、游戏关卡、故事背景相关的人员",
		"是指对平面,色彩,基调,创意等进行加工和创作的技术人才",
		"指驾驶和控制车辆的人",
		"指依法履行公职、纳入国家行政编制、由国家财政负担工资福利的工作人员",
		"指清洁机构、公司、公众地方的工人",
		"指酒店、旅馆、饭店、KTV、商场等餐饮,娱乐场所里为客人提供必要服务的人员",
		"核对记账凭证、财务账簿、财务报表，从事经济核算和监督的人员",
		"按照确定标准设置的警察机关及其警务人员",
		"维护网络环境的特殊工作人员",
		"以直播游戏视频为生的人员",
		"指在表演艺术中扮演某个角色的表演者",
		"参加马拉松的选手",
		"下象棋很厉害的人物",
		"下围棋很厉害的人物",
		"武艺高强的人物",
		"乒乓球技术很高超的人物",
		"瑜伽很厉害的人物",
		"玩扑克很厉害的人物",
		"玩麻将很厉害的人物",
		"unKonw"
	};

	public static string GetWorkDesType(WorkType type)
	{
		int index = (int)type;
		if(index < 0)
		{
			return unkonwstr;
		}
		int maxlength = workDesType.Length;
		index = Mathf.Min(maxlength - 1, index);
		return workDesType[index];
	}

	/// <summary>
	/// Fixed job level cap of 30, independent of any table length.
	/// </summary>
	public static int GetWorkMaxLvl()
	{
		return 30;
	}

	/// <summary>
	/// Six school grades; their count drives GetSchoolMaxLvl and the row width used by
	/// GetSchoolNameStr.
	/// </summary>
	private static string[] schoolLvlType = new string[]
	{
		"免费", "初级", "普通", "中级", "高级", "特级"
	};
	/** 学校等级名称 */
	public static string GetSchoolLvlStr(int lvl)
	{
		// Clamped on the high side only, so any level of 5 or above returns the last grade name.
		int index = lvl;
		int maxlength = schoolLvlType.Length;
		index = Mathf.Min(maxlength - 1, index);
		return schoolLvlType[index];
	}

	public static int GetSchoolMaxLvl()
	{
		// Returns the number of grades (6), so valid levels run 0 to 5; it is a count, not the
		// highest index.
		return schoolLvlType.Length;
	}
	
	public static string GetSchoolNameStr(SchoolType type, int lvl)
	{
		// schoolNameType is laid out as one row of six names per SchoolType value, so the index is
		// type * 6 + lvl; e.g. type value 2 with lvl 3 gives 15. Only the combined index is
		// clamped, to 29.
		int lvlCount = schoolLvlType.Length;
		int typeindex = (int)type;
		int index = typeindex * lvlCount + lvl;
		int maxlength = schoolNameType.Length;
		index = Mathf.Min(maxlength - 1, index);
		return schoolNameType[index];
	}

	/// <summary>
	/// 30 names in five rows of six, row order following the SchoolType values and column order
	/// following schoolLvlType.
	/// </summary>
	private static string[] schoolNameType = new string[]
	{
		"连心园幼儿园", "启卓幼儿园", "乐贝多幼儿园", "哈贝谷幼儿园", "柯贝米幼儿园", "穆瑾贵族幼儿园",
		"翰辰小学", "怀少小学", "圣哲小学", "逸云小学", "塞缪小学", "巴奥德贵族小学",
		"艾莉丝初中", "石小川初中", "巴奥德初中", "萌露伊丝初中", "琉希翼初中", "璎珞贵族初中",
		"科罗拉多高中", "信宥冥拉高中", "乐贝多高中", "哈贝谷高中", "柯贝米高中", "凡多纳贵族高中",
		"伊兰樱大学", "梦简大学", "苍月大学", "冰帝大学", "苏格拉大学", "樱罗贵族大学"
	};

	/// <summary>
	/// Six descriptions parallel to schoolLvlType, read with the same level index.
	/// </summary>
	private static string[] schoolLvDesType = new string[]
	{
		"教学质量很普通的学校", "教学质量很一般的学校", "教学质量基本可以满足正常要求的学校", "教学质量良好的学校", "教学质量优秀的学校", "教学质量全球数一数二的学校，可最大化提升学生潜力"
	};

	public static string GetSchoolLvlDestr(int lvl)
	{
		// Clamped on the high side only, so levels above 5 return the last description.
		int index = lvl;
		int maxlength = schoolLvDesType.Length;
		index = Mathf.Min(maxlength - 1, index);
		return schoolLvDesType[index];
	}

	/** 学校名称 */
	private static string[] schoolType = new string[] { "幼儿园", "小学", "中学", "高中", "大学", "unKonw" };
	public static string GetSchoolType(SchoolType type)
	{
		// schoolType has six entries ending in "unKonw"; negatives return unkonwstr and large
		// values clamp onto that last entry.
		int index = (int)type;
		if(index < 0)
		{
			return unkonwstr;
		}
		int maxlength = schoolType.Length;
		index = Mathf.Min(maxlength - 1, index);
		return schoolType[index];
	}	

	/** 学历名称 */
	private static string[] xueliType = new string[] { "无", "幼儿园", "小学", "初中", "高中", "本科", "unKonw" };
	public static string GetXueLiType(XueLiType type)
	{
		// Seven education names ending in "unKonw"; values above 6 clamp onto that entry.
		int index = (int)type;
		int maxlength = xueliType.Length;
		index = Mathf.Min(maxlength - 1, index);
		return xueliType[index];
	}

	/** 帐单类型 */
	private static string[] billType = new string[] { "日常生活开销", "工资", "奖金", "学费", "其他收入", "奶粉钱", "unKonw" };
	public static string GetBillType(BillType type)
	{
		// Seven bill categories ending in "unKonw"; values above 6 clamp onto that entry.
		int index = (int)type;
		int maxlength = billType.Length;
		index = Mathf.Min(maxlength - 1, index);
		return billType[index];
	}

	/** 角色属性类型 */
	private static string[] peoAttrname = new string[] { "情商", "智商", "颜值", "良心", "健康", "名声", "心情", "unKonw" };
	public static string PeoAttrName(PeoAttr type)
	{
		// Eight attribute names ending in "unKonw", in the same order as the first seven
		// worktermtype entries; values above 7 clamp onto the last one.
		int index = (int)type;
		int maxlength = peoAttrname.Length;
		index = Mathf.Min(maxlength - 1, index);
		return peoAttrname[index];
	}

	/** 角色属性类型 */
	public static string PeoAttrChange(List<PeoAttrInfo> infoList, int type = 0)
	{
		// Builds a line break, an opening parenthesis, one " name arrow amount" group per entry
		// and a closing parenthesis; an empty list yields just the line break and "()". The arrow
		// comes from LgManager.GetArrow on the integer value and the amount is printed through
		// Mathf.Abs, so a change of -5 shows an arrow followed by 5.
		string changestr = "\n(";
		if(type == 1)
		{
			// Type 1 puts the children term in front of the list.
			changestr = string.Format("\n({0}", GetChengHu(ChengHuType.ChengHuType_zilv));
		}
		for(int i = 0; i < infoList.Count; i++)
		{
			PeoAttrInfo info = infoList[i];
			changestr = string.Format("{0} {1}{2}{3}", changestr, PeoAttrName(info.peoAttr), LgManager.GetArrow((int)info.num), Mathf.Abs(info.num));
		}
		changestr += ")";
		return changestr;
	}

	/** 地点配置 */
	private static string[] placename = new string[] 
	{
		"河北", "山西", "辽宁", "吉林", "黑龙江", "江苏", "浙江", "安徽", "福建", "江西", "山东", "河南", "湖北", "湖南", "广东",
		"海南", "四川", "贵州", "云南", "陕西", "甘肃", "青海", "台湾", "北京", "天津", "上海", "重庆", "unKonw"
	};

	/** 地点字符串 */
	public static string PlaceName(PlaceType type)
	{
		// 28 place names ending in "unKonw"; values above 27 clamp onto that entry.
		int index = (int)type;
		int maxlength = placename.Length;
		index = Mathf.Min(maxlength - 1, index);
		return placename[index];
	}

	/** 星座文件 */
	public static string GetXZFile(XingZuo type)
	{
		// Maps each star sign to its resource path under "xingzuo/"; a value not listed in the
		// switch keeps the initial resName.
		string resName = string.Empty;
		switch (type)
		{
			case XingZuo.XingZuo_shuiping:
				resName = "xingzuo/shuipingzuo";
				break;
			case XingZuo.XingZuo_shuangyu:
				resName = "xingzuo/shuangyuzuo";
				break;
			case XingZuo.XingZuo_baiyang:
				resName = "xingzuo/baiyangzuo";
				break;
			case XingZuo.XingZuo_jinniu:
				resName = "xingzuo/jinniuzuo";
				break;
			case XingZuo.XingZuo_shuangzi:
				resName = "xingzuo/shuangzizuo";
				break;
			case XingZuo.XingZuo_juxie:
				resName = "xingzuo/juxiezuo";
				break;
			case XingZuo.XingZuo_shizi:
				resName = "xingzuo/shizizuo";
				break;
			case XingZuo.XingZuo_chunv:
				resName = "xingzuo/chunvzuo";
				break;
			case XingZuo.XingZuo_tiancheng:
				resName = "xingzuo/tianpingzuo";
				break;
			case XingZuo.XingZuo_tianxie:
				resName = "xingzuo/tianxiezuo";
				break;
			case XingZuo.XingZuo_sheshou:
				resName = "xingzuo/sheshouzuo";
				break;
			case XingZuo.XingZuo_mojie:
				resName = "xingzuo/mojiezuo";
				break;
		}
		return resName;
	}

	/** 星座名称 */
	private static string[] xingzuoname = new string[]
	{
		"水瓶座", "双鱼座", "白羊座", "金牛座", "双子座", "巨蟹座", "狮子座", "处女座", "天秤座", "天蝎座", "射手座", "摩羯座", "unKonw"
	};

	public static string XingZuoName(XingZuo type)
	{
		// Thirteen names ending in "unKonw", in the same order as the ranges built in GetXingZuo;
		// values above 12 clamp onto the last entry.
		int index = (int)type;
		int maxlength = xingzuoname.Length;
		index = Mathf.Min(maxlength - 1, index);
		return xingzuoname[index];
	}

	/** 星座描述 */
	private static string[] xingzuodes = new string[]
	{
		"我的骄傲不允许我把这段崩溃的日子告诉别人，只有我自己知道，我和从前判若两人。\n再大大咧咧的人也会难过呀，就像下了很大的雨，别人在等伞，而我在等雨停。",
		"何其幸运 遇见你 \n人一旦悟透了，就会变得沉默，不是没有了与人相处的能力，而是没有了与人逢场作戏的兴趣。",
		"有偏差的时候，就好好睡一觉，不用太责怪自己，我知道你也是很努力才走到这里的。\n所有的道理，如果不是自己悟出来的，谁告诉你也没用，有些事情只有自己经历了才知道。",
		"我还是喜欢我那几个不着调的老朋友，不常见面，有事有空就联系，没事就人间蒸发，这种感情不需要维持，但是足够铁。\n那些对不起，就像机场延误的一句抱歉，就像打开瓶盖的谢谢惠顾，都是空伐无意义的礼貌用语。",
		"我特别喜欢不分青红皂白站在我这边的人，而不是动不动就给我讲大道理，谁不喜欢被人撑腰的感觉。\n缺爱的女孩子是谈不好恋爱的，明明在乎的要死，眼泪都要溢出来了还要是没事，她需要的安全感不是一般男孩子能给的起的。",
		"凡事看的太透，人间便无趣了，该来的都会来，该走的也都会走，别抗拒，别挽留，太注重细节的人注定了不会快乐。\n我什么苦都能吃，唯独吃不了委屈，一句话，一个动作，一个眼神 伤到我，我就会离开，不为什么，就因为我不想受这个委屈。",
		"狮子嘴硬心软，外表坚强，内心脆弱，自尊心强，说话很直，甚至自己被伤的狼狈不堪，也要装作若无其事的样子。\n想要的安全感不是行程必备，而是自觉，更是下意识的惦记关心和细节里的温柔，有心者不用交，无心者教不会。",
		"大家好像总是凭直觉去喜欢一个人，然后又因为熟悉对方后不是自己预期的样子而心灰意冷。\n我不是故意不快乐让别人扫兴的，我只是很容易不快乐。",
		"我说了这件事让我很介意很难受，你听了还是不改，那我就换掉你，你不能让我开心，就不要妨碍我快乐。\n你说空想一个人的时候也能红了眼眶那是有多遗憾啊。",
		"当天蝎这个冰箱主动问你在干嘛，其实想表达的是：我TM有点想你，你怎么没主动找我。\n有人认为我很腼腆，安静或者无聊，不 爷只是不喜欢他们而已。",
		"我介意的从来不是你晚回我消息，而是很多次失望后的怀疑，你的忽略和怠慢，总让我无法确定在你心里的位置。\n如果射手座的人突然安静了，那她一定是在逼自己放弃你。",
		"如果你想听实话，就听摩羯和你单独在一起的时候说的话。\n除非我想，不然谁都捂不热我，什么事都明白的人，最温柔也最冷漠。"
	};
	public static string GetXingZuoDes(XingZuo xz)
	{
		// xingzuodes has only twelve entries and no "unKonw" entry, so any value above 11 returns
		// the last description.
		int index = (int)xz;
		int maxlength = xingzuodes.Length;
		index = Mathf.Min(maxlength - 1, index);
		return xingzuodes[index];
	}

	/** 随机地点 */
	public static PlaceType RandomPlace()
	{
		// Range excludes 27, so results are 0 to 26 and never the trailing "unKonw" entry at
		// position 27.
		int index = UnityEngine.Random.Range(0, 27);
		return (PlaceType)index;
	}

	/** 根据天数判断 星座 */
	public static XingZuo GetXingZuo(int day)
	{
		// Reduces the day to a day of the year first. C# % keeps the sign, so a negative day stays
		// negative, matches no range and ends up as the fallback.
		day = (day % GlobaleData.YearNum);
		List<XingZuoTime> xzList = new List<XingZuoTime>();
		// Each range is start month/day to end month/day, and its list position is cast straight
		// to XingZuo, so the order must match both the enum and xingzuoname.
		xzList.Add(new XingZuoTime(1, 21, 2, 19));		// 水瓶座
		xzList.Add(new XingZuoTime(2, 20, 3, 20));		// 双鱼座
		xzList.Add(new XingZuoTime(3, 21, 4, 20));		// 白羊座
		xzList.Add(new XingZuoTime(4, 21, 5, 21));		// 金牛座
		xzList.Add(new XingZuoTime(5, 22, 6, 21));		// 双子座
		xzList.Add(new XingZuoTime(6, 22, 7, 22));		// 巨蟹座
		xzList.Add(new XingZuoTime(7, 23, 8, 23));		// 狮子座
		xzList.Add(new XingZuoTime(8, 24, 9, 23));		// 处女座
		xzList.Add(new XingZuoTime(9, 24, 10, 23));		// 天秤座
		xzList.Add(new XingZuoTime(10, 24, 11, 22));	// 天蝎座
		xzList.Add(new XingZuoTime(11, 23, 12, 21));	// 射手座

		for (int i = 0; i < xzList.Count; i++)
		{
			XingZuoTime uti = xzList[i];
			// Converts month/day to the same encoding RandomBirthday produces; e.g. day 2 *
			// MonthNum + 25 (month 3, day 25) falls between 2 * MonthNum + 21 and 3 * MonthNum +
			// 20, so index 2 is returned.
			int starDay = (uti.month0 - 1) * GlobaleData.MonthNum + uti.day0;
			int endDay = (uti.month1 - 1) * GlobaleData.MonthNum + uti.day1;
			if(starDay <= day && day <= endDay)
			{
				return (XingZuo)i;
			}
		}
		// Days not covered by the eleven ranges, late December and early January, all fall through
		// to XingZuo_mojie, so that sign needs no year-wrapping range.
		return XingZuo.XingZuo_mojie;
	}

	// 跑步等级
	public static int GetMaxPaoBuLvl()
	{
		// Twelve titles with three sub-ranks each give 36 levels, 0 to 35.
		return PeopleInfoEnum.paobuname.Length * 3;
	}
	
	private static string[] paobuname = new string[]
	{
		"初级跑者", "中级跑者", "高级跑者", "顶级跑者", "超凡跑者", "风速侠", "新星", "光谱", "银影侠", "快银", "惊奇队长", "奔跑者"
	};
	public static string PaoBuName(int lvl)
	{
		// After clamping to 35, the title is lvl / 3 and the Roman suffix lvl % 3; e.g. lvl 7
		// gives title 2 with suffix "Ⅱ".
		lvl = Mathf.Min(GetMaxPaoBuLvl() - 1, lvl);
		string[] yinArr = new string[] { "Ⅰ", "Ⅱ", "Ⅲ"};
		int yinnum = yinArr.Length;
		int nameIndex = lvl / yinnum;
		int yinindex = lvl % yinnum;
		int maxlength = paobuname.Length;
		nameIndex = Mathf.Min(maxlength - 1, nameIndex);
		return paobuname[nameIndex] + " " + yinArr[yinindex];
	}

	// 象棋等级
	public static int GetMaxXiqngQiLvl()
	{
		// Fixed 45 levels: 9 in the first tier, 27 in the second and 9 in the third, each counted
		// in groups of three.
		return 45;
	}
	private static string[] xiangqiname = new string[]
	{
		"学", "业", "神"
	};
	public static string XiangQiName(int lvl)
	{
		// Output is tier, group and step, each group and step counted from 1; e.g. lvl 20 falls in
		// the second tier with index 11, giving group 11 / 3 + 1 = 4 and step 11 % 3 + 1 = 3.
		lvl = Mathf.Min(GetMaxXiqngQiLvl() - 1, lvl);
		string str = "{0}{1}-{2}";
		if(lvl < 9)
		{
			int index = lvl;
			return string.Format(str, xiangqiname[0], index / 3 + 1, index % 3 + 1);
		}
		if(lvl < 36)
		{
			int index = lvl - 9;
			return string.Format(str, xiangqiname[1], index / 3 + 1, index % 3 + 1);
		}
		int shenIndex = lvl - 36;
		return string.Format(str, xiangqiname[2], shenIndex / 3 + 1, shenIndex % 3 + 1);
	}

	// 围棋等级
	public static int GetMaxWeiQiLvl()
	{
		// Fixed 17 levels: 8 amateur grades (0 to 7) and 9 professional ranks (8 to 16).
		return 17;
	}
	private static string[] weiqiname = new string[]
	{
		"业余{0}级", "专业{0}段"
	};
	public static string WeiQiName(int lvl)
	{
		// Levels below 8 show amateur grade lvl + 1, the rest professional rank lvl - 7; e.g. lvl
		// 10 gives professional rank 3.
		lvl = Mathf.Min(GetMaxWeiQiLvl() - 1, lvl);
		if(lvl < 8)
		{
			int index = lvl;
			return string.Format(weiqiname[0], index + 1);
		}
		int zhuanyeIndex = lvl - 8;
		return string.Format(weiqiname[1], zhuanyeIndex + 1);
	}

	// 麻将等级
	public static int GetMaxMaJiangLvl()
	{
		// Seven tiers of five grades give 35 levels, 0 to 34.
		return majiangname.Length * 5;
	}
	private static string[] majiangname = new string[]
	{
		"新手{0}级", "精英{0}级", "高手{0}级", "行家{0}级", "大师{0}级", "王者{0}级", "雀神{0}级"
	};
	public static string MaJiangName(int lvl)
	{
		// Tier is lvl / 5 and grade lvl % 5 + 1 after clamping to 34; e.g. lvl 12 gives tier 2,
		// grade 3.
		lvl = Mathf.Min(GetMaxMaJiangLvl() - 1, lvl);
		int istr = lvl / 5;
		int index = lvl % 5;
		return string.Format(majiangname[istr], index + 1);
	}

	// 斗地主等级
	public static int GetMaxDiZhuLvl()
	{
		// One level per title, so the cap equals the 37 entries of dizhuname.
		return dizhuname.Length;
	}
	private static string[] dizhuname = new string[]
	{
		"新手", "包身工", "短工", "长工", "中农", "富农", "掌柜", "商人", "小财主", "大财主", "县尉", "县丞", "县令", "通判", "主事",
		"知府", "员外郎", "郎中", "侍郎", "巡抚", "总督", "尚书", "大学士", "太保", "太傅", "太师", "三等伯", "二等伯", "一等伯",
		"三等候", "二等候", "一等候", "辅国公", "镇国公", "郡王", "亲王", "至尊"
	};
	public static string DizhuName(int lvl)
	{
		// Clamped to the last title and then used directly as the array index.
		lvl = Mathf.Min(GetMaxDiZhuLvl() - 1, lvl);
		return dizhuname[lvl];
	}

	// 武功
	public static int GetMaxWuGongLvl()
	{
		// Seven tiers of nine grades give 63 levels, 0 to 62.
		return wugonggname.Length * 9;
	}
	private static string[] wugonggname = new string[]
	{
		"后天{0}级", "先天{0}级", "宗师{0}级", "大宗师{0}级", "武道金丹{0}级", "元婴{0}级", "武道元神{0}级"
	};
	public static string WuGongName(int lvl)
	{
		// Tier is lvl / 9 and grade lvl % 9 + 1 after clamping to 62; e.g. lvl 20 gives tier 2,
		// grade 3.
		lvl = Mathf.Min(GetMaxWuGongLvl() - 1, lvl);
		int istr = lvl / 9;
		int index = lvl % 9;
		return string.Format(wugonggname[istr], index + 1);
	}

	// 乒乓球等级
	public static int GetMaxPingPangLvl()
	{
		// Six tiers of nine grades give 54 levels, 0 to 53.
		return pingpanggname.Length * 9;
	}
	private static string[] pingpanggname = new string[]
	{
		"不入流{0}级", "三流{0}级", "二流{0}级", "一流{0}级", "绝顶高手{0}级", "绝世高手{0}级"
	};
	public static string PingPangName(int lvl)
	{
		// Same split as WuGongName: tier lvl / 9, grade lvl % 9 + 1, clamped to 53.
		lvl = Mathf.Min(GetMaxPingPangLvl() - 1, lvl);
		int istr = lvl / 9;
		int index = lvl % 9;
		return string.Format(pingpanggname[istr], index + 1);
	}

	// 瑜伽等级
	public static int GetMaxYuJiaLvl()
	{
		// Ten tiers of nine grades give 90 levels, 0 to 89.
		return yujiagname.Length * 9;
	}
	private static string[] yujiagname = new string[]
	{
		"弃疗{0}级", "懒人{0}级", "伸展{0}级", "间歇{0}级", "爱好者{0}级", "痴迷{0}级", "小强{0}级", "大神{0}级", "国宝{0}级", "传说{0}级"
	};
	public static string YuJiaName(int lvl)
	{
		// Same nine-grade split, clamped to 89; e.g. lvl 89 gives the last tier at grade 9.
		lvl = Mathf.Min(GetMaxYuJiaLvl() - 1, lvl);
		int istr = lvl / 9;
		int index = lvl % 9;
		return string.Format(yujiagname[istr], index + 1);
	}

	/** 获取成就配置 */
	public static ChengJiuInfoStruct GetChenhgJiuStruct(ChengJiuType type)
	{
		// No clamping here: the ChengJiuType value must be a valid position in ChengJiuInfoArr, or
		// the array access throws IndexOutOfRangeException.
		return ChengJiuInfoArr[(int)type];
	}
	/// <summary>
	/// Order must match the ChengJiuType values, because GetChenhgJiuStruct indexes by them. The
	/// "{0}" and "{1}" placeholders in names and descriptions are left for callers to fill with
	/// string.Format.
	/// </summary>
	private static ChengJiuInfoStruct[] ChengJiuInfoArr = new ChengJiuInfoStruct[]
	{
		// 默认
		new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_qs, "八面玲珑", "后代情商先天满属性"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_zs, "冰雪聪明", "后代智商先天满属性"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_yz, "一表人才", "后代颜值先天满属性"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_lx, "乐善好施", "后代良心先天满属性"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_jk, "钢筋铁骨", "后代健康先天满属性"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_ms, "名扬四海", "后代名声先天满属性"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_xq, "怡然自乐", "后代心情先天满属性"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiu_tiancai_attr_all, "千年一遇", "后代先天满属性"),

		// 工作相关
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_work1, "自力更生0", "找到人生中第{0}份工作"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_work10, "自力更生1", "找到人生中第{0}份工作"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_work20, "自力更生2", "找到人生中第{0}份工作"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_work50, "自力更生3", "找到人生中第{0}份工作"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_work100, "自力更生4", "找到人生中第{0}份工作"),

		// 情感相关
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl1, "情窦初开0", "找到人生中第{0}个女朋友"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl5, "情窦初开1", "找到人生中第{0}个女朋友"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl20, "情窦初开2", "找到人生中第{0}个女朋友"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl50, "情窦初开3", "找到人生中第{0}个女朋友"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl100, "情窦初开4", "找到人生中第{0}个女朋友"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_girl200, "情窦初开5", "找到人生中第{0}个女朋友"),

		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy1, "情窦初开0", "找到人生中第{0}个男朋友"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy5, "情窦初开1", "找到人生中第{0}个男朋友"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy20, "情窦初开2", "找到人生中第{0}个男朋友"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy50, "情窦初开3", "找到人生中第{0}个男朋友"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy100, "情窦初开4", "找到人生中第{0}个男朋友"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_boy200, "情窦初开5", "找到人生中第{0}个男朋友"),

		// 游戏相关
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads5, "助人为乐", "观看视频{0}次"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads10, "持之以恒", "观看视频{0}次"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads50, "爱的天使", "观看视频{0}次"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads100, "爱满人间", "观看视频{0}次"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads520, "仁者无敌", "观看视频{0}次"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads888, "铁杆粉丝", "观看视频{0}次"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_palyads1314, "这是真爱", "观看视频{0}次"),

		// 婚礼相关
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_jiehun, "结婚0", "结婚{0}次"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_jiehun5, "结婚1", "结婚{0}次"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_jiehun20, "结婚2", "结婚{0}次"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_jiehun50, "结婚3", "结婚{0}次"),
		
		// 离婚相关
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_lihun, "离婚0", "离婚{0}次"),
		new ChengJiuInfoStruct(ChengJiuType.chengjiuType_lihun5, "离婚1", "离婚{0}次"),
		
		// 后代相关
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child1, "后继有人", "生{0}个孩子"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child2, "双胞胎", "生{0}个双胞胎"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child3, "三胞胎", "生{0}个三胞胎"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child4, "四胞胎", "生{0}个四胞胎"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child5, "五胞胎", "生{0}个五胞胎"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child6, "六胞胎", "生{0}个六胞胎"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child7, "七胞胎", "生{0}个七胞胎"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_child8, "八胞胎", "生{0}个八胞胎"),
		
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lingyan1, "领养0", "领养{0}个孩子"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lingyan5, "领养1", "领养{0}个孩子"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lingyan20, "领养2", "领养{0}个孩子"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lingyan50, "领养3", "领养{0}个孩子"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_lingyan100, "领养4", "领养{0}个孩子"),
	
		// 技能相关
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_paobu, "{0}", "获得{0}的“{1}”称号"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xiangqi, "{0}", "获得{0}的“{1}”称号"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_weiqi, "{0}", "获得{0}的“{1}”称号"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_wushu, "{0}", "获得{0}的“{1}”称号"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_pingping, "{0}", "获得{0}的“{1}”称号"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_yujia, "{0}", "获得{0}的“{1}”称号"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_puke, "{0}", "获得{0}的“{1}”称号"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_majiang, "{0}", "获得{0}的“{1}”称号"),
		
		// 创建公司
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_produce1, "不做打工人0", "创建{0}个自己的公司"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_produce5, "不做打工人1", "创建{0}个自己的公司"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_produce10, "不做打工人2", "创建{0}个自己的公司"),

		// 星座成就
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_shuiping, "{0}", "所属{0}"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_shuangyu, "{0}", "所属{0}"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_baiyang, "{0}", "所属{0}"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_jinniu, "{0}", "所属{0}"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_shuangzi, "{0}", "所属{0}"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_juxie, "{0}", "所属{0}"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_shizi, "{0}", "所属{0}"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_chunv, "{0}", "所属{0}"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_tiancheng, "{0}", "所属{0}"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_tianxie, "{0}", "所属{0}"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_sheshou, "{0}", "所属{0}"),
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_xingzuo_mojie, "{0}", "所属{0}"),

		// 其他
		new ChengJiuInfoStruct(ChengJiuType.ChengJiuType_all, "无所不能", "完成以上所有成就")
	};
}
