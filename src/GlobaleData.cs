/*
 * Static helpers and constants shared across the game. They cover calendar math on a 360-day year
 * of twelve 30-day months, money formatting, weighted and normal random draws, small curve
 * functions, UI colors, and fixed limits. GetTimeInfo turns a total day count into year, month,
 * day, quarter and day-in-quarter, and the scheduling code reads those fields. The only state
 * touched is Unity's random generator, which ResetRandSeed reseeds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/**
 * 全局数据定义
 * */
public static class GlobaleData
{
    // 每年360 天，一年12个月
    public const int YearNum = 360;/// 360
    public const int MonthNum = 30;
    public const int WeekNum = 7;

    //每个文件保存20天的数据
    public const int MaxFileCount = 20;

    public static void ResetRandSeed()
    {
        long tick = System.DateTime.Now.Ticks;
        // Under C#'s default unchecked context, the cast keeps only the low 32 bits of the tick
        // count.
        int iSeek = (int)tick;
        UnityEngine.Random.InitState(iSeek);
    }

    public static int GetLingYangAge()
    {
        return 25;
    }

    public static int PeoAttrMax()
    {
        int max = 255;
        return max;
    }

    public static string GetFileKey()
    {
        return "0000000000";
    }

    public static int GetFileOffset()
    {
        return 59;
    }

    public static int GetWorkAge()
    {
        return 16;
    }

    public static string GetGameVersion()
    {
        return "版本 v0.9";
    }

    /// <summary>
    /// Returns an index with a chance proportional to its weight. The extra 1 in the total leaves
    /// one roll past every weight, and that roll returns 0. For weights [2, 3], the total is 6:
    /// rolls 0 to 1 give 0, rolls 2 to 4 give 1, and roll 5 gives 0. An empty list returns 0.
    /// </summary>
    public static int RandList(List<int> ratelist)
    {
        if (0 == ratelist.Count)
        {
            return 0;
        }
        int all = 1;/// 1 为保底，因为概率可能一个都没有
        int rateSize = ratelist.Count;
        for (int i = 0; i < rateSize; i++)
        {
            all = ratelist[i] + all;
        }
        int rand = Random.Range(0, all);
        int rand2 = 0;
        for (int i = 0; i < rateSize; i++)
        {
            rand2 = rand2 + ratelist[i];
            if (rand < rand2)
            {
                return i;
            }
        }

        return 0;
    }

    /**
     * 体力上限只加不减
     * */
    public static int GetTiLiMax()
    {
        return 150;
    }

    /**
     * 增加或者减去几天
     * */
    public static int GetDaysByOffset(int curday, int offset)
    {
        int day2 = curday + offset;
        return day2;
    }

    // 开学年龄限制
    public static int GotoSchoolAgeLimit()
    {
        return 3;
    }

    public static int GetBeginYear()
    {
        return 3000;
    }

    public static int GetBeginDay()
    {
        return GetBeginYear() * YearNum;
    }

    public static int GetTuiXiuAge()
    {
        return 65;
    }

    /// 让外就是有法律意义的成年
    public static int GetAdultAge()
    {
        return 18;
    }

    public static int GetHGDToYueHuiLimit()
    {
        return 10;
    }

    public static int GetCarSize()
    {
        return 11;
    }

    public static int GetShaTanSize()
    {
        return 10;
    }

    public static string TimeToStr(int s)
    {
        // Hours do not wrap at 24: 3725 gives 01:02:05, and 90000 gives 25:00:00.
        int h = s / 3600;
        int m = (s - h * 3600) / 60;
        int sec = s - h * 3600 - m * 60;
        string str = string.Format("{0:D2}:{1:D2}:{2:D2}", h, m, sec);
        return str;
    }

    public static Color GetRedColor()
    {
        // Channels are written in the 0-255 range and divided by 255 to get Unity's 0-1 range.
        return new Color(201f, 55f, 86f, 255f) / 255f;
    }

    public static string GetRedColorHex()
    {
        return "#c93756ff";
    }

    public static Color GetNormalColor()
    {
        return new Color(54, 54, 54, 255) / 255f;
    }

    public static string GetNormalColorHex()
    {
        return "#363636ff";
    }

    public static Color GetDisableColor()
    {
        return new Color(152, 152, 152, 255) / 255f;
    }

    // 112 196 205  70+C4+CD blue
    public static Color GetLanColor()
    {
        return new Color(112, 196, 205, 255) / 255f;
    }

    // 金额转换
    public static string MoneySplit(long money)
    {
        return MoneySplit(money.ToString());
    }

    public static string MoneySplit(string strmoney)
    {
        return MoneySplit(strmoney, 10);
    }

    // limit size is 4+ 3 + value
    public static string MoneySplit(string strmoney, int limitsize)
    {
        // 符号
        string biaoji = "¥";
        // 处理字符串
        string realval = string.Empty;
        // Text of 3 characters or fewer gets only the symbol. Text up to limitsize characters (10
        // by default) gets commas. Longer text is shortened by the branch further down.
        int strsize = strmoney.Length;

        /**
         * 数字过小
         * */
        if (strsize <= 3)
        {
            realval = string.Format("{0}{1}", biaoji, strmoney);
            return realval;
        }

        if (strsize <= limitsize)
        {
            int stepnum = 3;
            int sigh = strsize / stepnum;
            if (strsize % stepnum == 0)
                sigh = sigh - 1;

            int indexsigh = 1;
            string tempstr = string.Empty;
            // Walks the digits backwards, adding a comma after every third one unless it is the
            // first digit or follows the minus sign. The result is reversed below.
            for (int i = strsize - 1; 0 <= i; --i)
            {
                if (0 == indexsigh % stepnum)
                {
                    if (0 != i && strmoney[i - 1] != '-')
                    {
                        tempstr = tempstr + strmoney[i] + ",";
                    }
                    else
                    {
                        tempstr = tempstr + strmoney[i];
                    }
                }
                else
                {
                    tempstr = tempstr + strmoney[i];
                }
                ++indexsigh;
            }

            // The digits were collected in reverse, so reading tempstr backwards restores their
            // order. For 1234567, the walk yields 765,432,1, which becomes ¥1,234,567.
            realval = realval + biaoji;
            int tsize = tempstr.Length;
            for (int i = tsize; i > 0; --i) 
            {
                realval = realval + tempstr.Substring(i - 1, 1);
            }
        }
        else
        {
            // Keeps the first five characters as ab.cde and adds the unit from GetMoneyUnit(length
            // - 2). For example, 12345678901 gives ¥12.345 followed by the unit for 9.
            int indexa = 0;
            int indexb = 1;
            int indexc = 2;
            int indexd = 3;
            int indexe = 4;
            realval = string.Format("{0}{1}{2}.{3}{4}{5} {6}", biaoji, strmoney[indexa], strmoney[indexb], strmoney[indexc], strmoney[indexd], strmoney[indexe], LgManager.GetMoneyUnit(strsize - indexb - 1));
        }
        return realval;
    }


    /**
 * 时间转换成 年月日季度周 信息
 * */
    public static TimeInfo GetTimeOffset(TimeInfo info, int offsetDay)
    {
        /// 计算偏移天数
        int offsetDaySpare = offsetDay - info.day;
        // Moves to day offsetDay of the same month. With day 12 at totalDay 372, offsetDay 5 gives
        // totalDay 365. Values past 30 spill into later months.
        int tday = info.totalDay + offsetDaySpare;
        return GetTimeInfo(tday);
    }


    public static int GetTimeMonthEnd(TimeInfo info)
    {
        // Gives day 30 of the same month; day 12 at totalDay 372 gives 390.
        int dayDiff = MonthNum - info.day;
        int tday = info.totalDay + dayDiff;
        return tday;
    }

    /// <summary>
    /// level limit
    /// </summary>
    /// <param name="hotelLvl"></param>
    /// <returns></returns>
    public static int GetSWLvlLimit(int hotelLvl)
    {
        // The level is clamped to 1-8 before indexing, so level 1 gives 110 and level 8 gives
        // 1000.
        hotelLvl = Mathf.Max(1, hotelLvl);
        hotelLvl = Mathf.Min(hotelLvl, 8);
        int[] deslvl = new int[] { 0, 110, 130, 150, 200, 400, 1000, 1000, 1000, 8888, 8888, 8888, 8888, 8888 };
        return deslvl[hotelLvl];
    }

    public static TimeInfo GetTimeInfo(int day)
    {
        int yearday = GlobaleData.YearNum;
        int monthday = GlobaleData.MonthNum;

        TimeInfo info;
        info = new TimeInfo();

        // Days are counted from 1 within the year. Day 360 is year 1, month 12, day 30, and day
        // 361 is year 2, month 1, day 1.
        info.totalDay = day;
        /// 年
        info.year = day / yearday + 1;
        int remainday = day % yearday;

        // A remainder of 0 means the last day of the previous year. Day 0 itself comes out as year
        // 0, month 12, day 30.
        if (0 == remainday)
        {
            info.year -= 1;
            info.month = 12;
        }
        else
        {
            info.month = remainday / monthday + 1;
            // A day that is a multiple of 30, such as day 30, stays in the month it ends (month 1)
            // rather than moving to the next.
            if (0 == remainday % monthday)
                info.month -= 1;
        }
        info.day = info.totalDay - ((info.year - 1) * yearday + (info.month - 1) * monthday);
        // 计算季度
        if (1 <= info.month && info.month <= 3)
        {
            // jiduday runs from 1 to 90. For example, month 5, day 10 gives (5 - 4) × 30 + 10 = 40
            // in quarter 2.
            info.jidu = 1;
            info.jiduday = (info.month - 1) * monthday + info.day;
        }
        else if (4 <= info.month && info.month <= 6)
        {
            info.jidu = 2;
            info.jiduday = (info.month - 4) * monthday + info.day;
        }
        else if (7 <= info.month && info.month <= 9)
        {
            info.jidu = 3;
            info.jiduday = (info.month - 7) * monthday + info.day;
        }
        else
        {
            info.jidu = 4;
            info.jiduday = (info.month - 10) * monthday + info.day;
        }
        return info;
    }



    // 设置按钮上的 文字是否置灰
    public static void SetBtnState(Button btn, bool isEnable)
    {
        // The button needs children named title and cost that carry Text components. If either
        // Find returns null, the call throws.
        var txt1 = btn.transform.Find("title").GetComponent<Text>();
        var txt2 = btn.transform.Find("cost").GetComponent<Text>();
        btn.interactable = isEnable;
        if (isEnable)
        {
            Color nomalColor = new Color(54, 54, 54, 255) / 255f;
            txt1.color = nomalColor;
            txt2.color = nomalColor;
        }
        else
        {
            Color nomalColor = new Color(152, 152, 152, 255) / 255f;
            txt1.color = nomalColor;
            txt2.color = nomalColor;
        }
    }

    /*----------------------------
     * 随机算法
     * */
    public static float NormalRand(float u, float d)
    {
        // A non-positive spread returns the mean unchanged.
        if (d <= 0)
        {
            return u;
        }
        float f1 = Random.Range(0f, 1f);
        float f2 = Random.Range(0f, 1f);
        // This is the Box-Muller transform: two uniform draws give one standard normal value,
        // which is scaled by d and shifted by u.
        float f3 = Mathf.Sqrt(-2 * Mathf.Log(f1)) * Mathf.Sin(2 * Mathf.PI * f2);
        float f4 = u + d * f3;
        return f4;
    }


    // 返回技能效果加成
    private static float GetNengLiRate(int lvl)
    {
        /// 技能上限定值 100
        int maxskilllvl = 100;
        float valMin = 0.05f; // 最小概率
        float valMax = 1f;
        // y = (y2 - y1/x2 -x1)x + y
        // （0.1 - 1）/ （100 -x1）
        float yy2 = valMax;
        // Falls from 1 at level 0 to 0.05 at level 100, with a floor of 0.05. Level 50 gives 1 -
        // 0.0095 × 50 = 0.525.
        float Xx2_Xx1 = (valMin - valMax) / (maxskilllvl);
        float value = Xx2_Xx1 * lvl + yy2;
        value = Mathf.Max(valMin, value);
        return value;
    }


    /// <summary>
    /// 一元一次方程计算
    /// </summary>
    /// <param name="y0"> 当x1 = 0， 计算结果是y0</param>
	/// <param name="x1">自变量x1</param>
    /// <param name="y1">自变量x1, x1 越小判断越不灵敏，y0 + x1 * 拟定值</param>
    /// <param name="x">x1 变化值</param>
    /// <returns></returns>
    public static float Fun_Line(float y0, float x1, float y1, float x)
    {
        float x2 = y0;
        // Line through (0, y0) and (x1, y1), clamped between y1 and y0. With y0 10, x1 5 and y1 0,
        // x 2 gives 6 and x 8 gives -6, which is clamped to 0. When y1 exceeds y0, the result is
        // always y1.
        float y2 = (y1 - x2) / x1;
        float f22 = y2 * x + x2;
		// 取最大值防止意外发生
		f22 = Mathf.Min(y0, f22);
		// 取最小值防止意外发生
		f22 = Mathf.Max(y1, f22);
        return f22;
    }

    /// <summary>
    /// 陡增，陡减函数
    /// </summary>
    /// <param name="x1"></param>
    /// <param name="x2"></param>
    /// <param name="yCrossover"> at x1 ant x2 the y value</param>
    /// <param name="yVertex"> at the vertex point the y value</param>
    /// <param name="x"> the x value</param>
    /// <returns></returns>
    public static float ParabolaFunc(float x1, float x2, float yCrossover, float yVertex, float x)
    {
        // the parabole equation
        float xVertex = (x1 + x2) / 2;

        // Parabola through (x1, yCrossover) and (x2, yCrossover), with value yVertex at the
        // midpoint. For 0, 4, 0, 8: a = 8 / (2 × -2) = -2, and x 1 gives 6. x1 and x2 must differ,
        // or the divisor is zero.
        float a = (yVertex - yCrossover) / ((xVertex - x1) * (xVertex - x2));
        float y = a * (x - x1) * (x - x2) + yCrossover;
        return y;
    }

    /// <summary>
    /// 线性函数
    /// </summary>
    /// <param name="x1"></param>
    /// <param name="x2"></param>
    /// <param name="y1"></param>
    /// <param name="y2"></param>
    /// <param name="x"></param>
    /// <returns></returns>
    public static float LinearFunc(float x1, float x2, float y1, float y2, float x) 
    {
        // Maps x from x1..x2 onto y1..y2 without clamping. For 0, 10, 0, 100, x 15 gives 150.
        float y = (x - x1) / (x2 - x1) * (y2 - y1) + y1;
        return y;
    }

    public static string GetQQString()
    {
        return "123456789";
    }

    public static void QuitGame() 
    {
        Application.Quit();
    }

    public static int CDKLength() 
    {
        return 6;
    }

    public static char GetKeyChar() 
    {
        string stastr = "9123465780";
        int rand = Random.Range(0, stastr.Length);
        return stastr[rand];
    }

    public static string GetKeyString(int seed)
    {
        return string.Empty;
    }

    public static string GetServerStr(string key)
    {
        return "---";
    }

    public static bool IsVaildCDK(int seed, string cdk)
    {
        int cdkLg = cdk.Length;
        // A wrong length or a zero seed is rejected before any lookup. Otherwise the code must
        // equal GetServerStr(GetKeyString(seed)).
        if (cdkLg != CDKLength() || 0 == seed)
        {
            return false;
        }
        string fkey = GetKeyString(seed);
        string serverStr = GetServerStr(fkey);

        if (serverStr.Equals(cdk))
        {
            Debug.Log("cdk correct");
            return true;
        }
        else
        {
            Debug.Log("cdk error");
            return false;
        }
    }
}
