using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 敏感词过滤：把输入里出现的敏感词逐字替换成掩码，其余文字原样保留。
/// 词表很小，就放在本文件里。
/// </summary>
public static class WordFilter
{
	/** 敏感词表 */
	private static string[] words = new string[]
	{
		"傻逼", "傻B", "混蛋", "王八蛋", "去死", "滚蛋",
		"贱人", "白痴", "蠢货", "他妈的", "狗日的", "婊子",
		"脑残", "畜生",
	};

	/** 按长度从长到短排好的词表，先匹配长词 */
	private static List<string> sortedWords = null;

	private static List<string> GetSortedWords()
	{
		if (sortedWords == null)
		{
			List<string> list = new List<string>(words);
			list.Sort(delegate(string a, string b) { return b.Length.CompareTo(a.Length); });
			sortedWords = list;
		}
		return sortedWords;
	}

	/// <summary>
	/// input：原文；output：过滤后的文字（input 为 null 时为空串）。
	/// level：过滤等级，目前只有一级词表，保留参数不作区分。
	/// ignoreCase：比较时是否忽略大小写（只影响词表中的字母）。
	/// isAllMatch：true 时只有整段输入恰好是一个敏感词才替换；false 时替换输入中出现的每一处。
	/// mask：掩码，每个被替换的字用一份掩码代替；为空时用 "*"。
	/// </summary>
	public static void filter(string input, out string output, int level, bool ignoreCase, bool isAllMatch, string mask)
	{
		if (string.IsNullOrEmpty(input))
		{
			output = string.Empty;
			return;
		}
		if (string.IsNullOrEmpty(mask))
		{
			mask = "*";
		}

		System.StringComparison comparison = ignoreCase ? System.StringComparison.OrdinalIgnoreCase : System.StringComparison.Ordinal;
		List<string> list = GetSortedWords();

		if (isAllMatch)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (string.Equals(input, list[i], comparison))
				{
					output = Repeat(mask, input.Length);
					return;
				}
			}
			output = input;
			return;
		}

		StringBuilder sb = new StringBuilder(input.Length);
		int pos = 0;
		while (pos < input.Length)
		{
			int matchLen = 0;
			for (int i = 0; i < list.Count; i++)
			{
				string word = list[i];
				if (word.Length <= input.Length - pos && string.Compare(input, pos, word, 0, word.Length, comparison) == 0)
				{
					matchLen = word.Length;
					break;
				}
			}
			if (matchLen > 0)
			{
				sb.Append(Repeat(mask, matchLen));
				pos += matchLen;
			}
			else
			{
				sb.Append(input[pos]);
				pos++;
			}
		}
		output = sb.ToString();
	}

	private static string Repeat(string mask, int count)
	{
		StringBuilder sb = new StringBuilder(mask.Length * count);
		for (int i = 0; i < count; i++)
		{
			sb.Append(mask);
		}
		return sb.ToString();
	}
}
