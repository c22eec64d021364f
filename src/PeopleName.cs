/*
 * Gives out random name ids and turns stored ids back into text. Surnames come from one table, and
 * given names come from a female or a male table chosen by the sex flag. RandomSurName and
 * RandomName return indices rather than strings, so callers store small ints and later call
 * GetSurName or GetName, passing the same sex flag. Ids outside a table are clamped by GetFromList
 * instead of throwing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 姓名表：常见姓氏与按性别分开的名字。对外只存下标（id），取文字时越界的 id 会被夹到表内。
/// sex 为 true 表示女性，false 表示男性。
/// </summary>
public static class PeopleName
{
	/** 姓氏 */
	private static string[] surname = new string[]
	{
		"王", "李", "张", "刘", "陈", "杨", "黄", "赵", "吴", "周",
		"徐", "孙", "马", "朱", "胡", "郭", "何", "高", "林", "罗",
		"郑", "梁", "谢", "宋", "唐", "许", "韩", "冯", "邓", "曹",
		"彭", "曾", "肖", "田", "董", "袁", "潘", "于", "蒋", "蔡",
		"余", "杜", "叶", "程", "苏", "魏", "吕", "丁", "任", "沈",
		"姚", "卢", "姜", "崔", "钟", "谭", "陆", "汪", "范", "金",
		"石", "廖", "贾", "夏", "韦", "付", "方", "白", "邹", "孟",
		"熊", "秦", "邱", "江", "尹", "薛", "闫", "段", "雷", "侯",
		"龙", "史", "陶", "黎", "贺", "顾", "毛", "郝", "龚", "邵",
		"万", "钱", "严", "覃", "武", "戴", "莫", "孔", "向", "欧阳",
	};

	/** 女性名字 */
	private static string[] femalename = new string[]
	{
		"秀英", "桂英", "丽", "敏", "静", "婷", "雪", "芳", "娜", "燕",
		"玲", "晶", "颖", "慧", "琳", "倩", "欣怡", "雨涵", "梓涵", "诗琪",
		"思雨", "佳怡", "可馨", "梦瑶", "紫萱", "语嫣", "晓彤", "心怡", "若曦", "婉清",
		"雅琴", "秋月", "春兰", "冬梅", "海燕", "丽华", "美玲", "玉兰", "淑珍", "凤霞",
		"晓燕", "丹丹", "莉莉", "婷婷", "悦", "蕾", "萌", "璐", "瑶", "薇",
		"雨桐", "子琪", "欣然", "安琪", "嘉怡", "书瑶", "沐晴", "清妍", "一诺", "知夏",
	};

	/** 男性名字 */
	private static string[] malename = new string[]
	{
		"伟", "强", "磊", "军", "勇", "杰", "涛", "斌", "超", "明",
		"刚", "平", "辉", "鹏", "华", "飞", "鑫", "波", "宇", "浩",
		"建国", "建华", "国强", "志强", "文博", "子轩", "浩然", "宇航", "俊杰", "博文",
		"天佑", "嘉豪", "明轩", "睿泽", "皓轩", "思远", "一鸣", "振宇", "昊天", "家乐",
		"志明", "永健", "海涛", "德华", "晓东", "立新", "卫东", "红兵", "庆丰", "长青",
		"子墨", "逸凡", "承泽", "景行", "梓睿", "沐阳", "若愚", "书恒", "亦辰", "铭哲",
	};

	/** 随机姓氏 id */
	public static int RandomSurName()
	{
		// Unity's integer Random.Range leaves out the upper bound, so the result is 0..Length-1, a
		// valid index into surname.
		return UnityEngine.Random.Range(0, surname.Length);
	}

	/** 随机名字 id */
	public static int RandomName(bool sex)
	{
		// Both name tables hold 60 entries, so an id taken from one table is also in range for the
		// other. Passing a different sex flag to GetName silently returns a different name.
		string[] list = sex ? femalename : malename;
		return UnityEngine.Random.Range(0, list.Length);
	}

	/** 姓氏文字 */
	public static string GetSurName(int surnameId)
	{
		return GetFromList(surname, surnameId);
	}

	/** 名字文字 */
	public static string GetName(bool sex, int nameId)
	{
		string[] list = sex ? femalename : malename;
		return GetFromList(list, nameId);
	}

	/** 越界的 id 夹到表内 */
	private static string GetFromList(string[] list, int index)
	{
		// Clamp into 0..Length-1. For example, -3 becomes 0, and 75 on a 60-entry table becomes
		// 59.
		index = Mathf.Max(0, index);
		index = Mathf.Min(list.Length - 1, index);
		return list[index];
	}
}
