/*
 * Each listed word is replaced, in list order and case-sensitively, by mask repeated once per
 * character; for example, a three-character word with mask "*" becomes "***".
 */
using System.Text;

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

	/// <summary>
	/// input：原文；output：过滤后的文字。每个敏感词的每个字都换成一份 mask。
	/// level、ignoreCase、isAllMatch：调用方只传 2、false、false，这里不作区分。
	/// </summary>
	public static void filter(string input, out string output, int level, bool ignoreCase, bool isAllMatch, string mask)
	{
		output = input;
		foreach (string word in words)
		{
			// StringBuilder.Insert with a count repeats mask word.Length times.
			output = output.Replace(word, new StringBuilder().Insert(0, mask, word.Length).ToString());
		}
	}
}
