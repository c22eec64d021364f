/*
 * Shows the last twelve entries of the game's report list in one text, one entry per line.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主界面的报告：显示最近的报告
/// </summary>
public class ReportList : MonoBehaviour
{
    // 显示的条数
    private const int ShowSize = 12;

    [SerializeField] Text reportText;

    public void Init()
    {
        reportText.text = string.Empty;
    }

    public void UpdateReport()
    {
        List<string> list = Game.GameDataManager.GetReportList();
        // For example, 30 reports give begin 18, so entries 18..29 are shown; 5 reports give begin
        // 0, so all five are shown.
        int begin = Mathf.Max(0, list.Count - ShowSize);
        reportText.text = string.Join("\n", list.GetRange(begin, list.Count - begin));
    }
}
