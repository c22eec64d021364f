/*
 * Lets the player enroll a person. Show(info) builds one SchoolInfo per level for the school type
 * that equals the person's XueLi. Once XueLi reaches university it builds an empty list and uses a
 * different title. Clicking a cell checks age and current school, starts the person's own
 * SchoolInfo, and adds a ReadBookEvent that carries the schooling to graduation. Close hides the
 * panel, refreshes the game, and fires onCloseEvent once: 0 after enrolling, -1 from the back
 * button. Show(info) clears that callback, so callers must set it after calling Show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 上学界面：列出学历之后下一种学校的各个等级，选一所入学；没选就关闭时回调 onCloseEvent(-1)
/// </summary>
public class SchoolUI : MonoBehaviour, IUIManager
{
    public delegate void CloseDelegate(int type);

    public CloseDelegate onCloseEvent;

    [SerializeField] Text titleText;

    private ScroViewList dateScroList;
    private PeopleInfo peopleInfo;

    public void Init()
    {
        dateScroList = transform.Find("list").GetComponent<ScroViewList>();
        dateScroList.InitInfo();
        dateScroList.onUpdateDelegate = OnUpdateCellInfo;
        dateScroList.onClickDelegate = DateCellClick;
        Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }

    /// <summary>
    /// 回调在这里清掉，调用者要在 Show 之后设置 onCloseEvent
    /// </summary>
    public void Show(PeopleInfo info)
    {
        peopleInfo = info;
        onCloseEvent = null;
        List<CellDataInfo> list = new List<CellDataInfo>();
        if (info.XueLi < XueLiType.XueLi_daxue)
        {
            // XueLi is used directly as the school type, so an XueLi of 2 lists the
            // School_chuzhong levels.
            SchoolType type = (SchoolType)info.XueLi;
            titleText.text = string.Format(LgManager.GetLgById(470), info.GetName(), PeopleInfoEnum.GetSchoolType(type));
            for (int lvl = 0; lvl < PeopleInfoEnum.GetSchoolMaxLvl(); lvl++)
            {
                SchoolInfo school = new SchoolInfo();
                // Day 0 is only a placeholder for display entries; the real start day is set when
                // the person enrolls.
                school.BeginSchool(type, lvl, 0);
                list.Add(school);
            }
        }
        else
        {
            titleText.text = string.Format(LgManager.GetLgById(471), info.GetName());
        }
        // An empty list hides every cell.
        dateScroList.UpdateShow(list, true);
        Show();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        SchoolInfo school = (SchoolInfo)dataInfo;
        cell.transform.Find("text1").GetComponent<Text>().text = school.GetName();
        cell.transform.Find("text2").GetComponent<Text>().text = string.Format("{0} {1}", PeopleInfoEnum.GetSchoolLvlStr(school.SchoolLvl), PeopleInfoEnum.GetSchoolLvlDestr(school.SchoolLvl));
        // The quarterly fee for that level; level 0 shows 0.
        cell.transform.Find("text3").GetComponent<Text>().text = LgManager.GetKeyValue(LgManager.GetLgById(472), GlobaleData.MoneySplit(school.GetXueFei()));
    }

    /// <summary>
    /// 入学：不到上学年龄或者正在上学的不能入学；入学后读书事件一直进行到毕业
    /// </summary>
    private void DateCellClick(CellDataInfo dataInfo, int type)
    {
        SchoolInfo school = (SchoolInfo)dataInfo;
        int agelimit = GlobaleData.GotoSchoolAgeLimit();
        if (peopleInfo.Age() < agelimit)
        {
            Game.Instance.LogTextUI.Show(string.Format(LgManager.GetLgById(243), agelimit), LogType.LogType_error);
            return;
        }
        SchoolInfo cur = peopleInfo.GetSchoolInfo();
        // cur is the person's own SchoolInfo, not the displayed entry. A type other than
        // School_null means the person is still in school.
        if (cur.SchoolType != SchoolType.School_null)
        {
            Game.Instance.LogTextUI.Show(string.Format(LgManager.GetLgById(473), peopleInfo.GetName(), cur.GetName()), LogType.LogType_error);
            return;
        }
        int day = Game.GameDataManager.Day;
        // The person's SchoolInfo is started first. ReadBookEvent then ends it at graduation, or
        // earlier if the person becomes unusable.
        cur.BeginSchool(school.SchoolType, school.SchoolLvl, day);
        Game.GameDataManager.GameEventM.AddGameEvent(new ReadBookEvent(day, peopleInfo, school.SchoolType, school.SchoolLvl));
        string str = string.Format(LgManager.GetLgById(474), peopleInfo.GetName(), cur.GetName());
        Game.Instance.LogTextUI.Show(str, LogType.LogType_good);
        Game.GameDataManager.AddReport(str, 0);
        Close(0);
    }

    private void Close(int type)
    {
        Hide();
        Game.Instance.UpdateInfo();
        // The callback is cleared before it is called, so it fires at most once, and a callback
        // that reopens this UI and sets a new one keeps it.
        CloseDelegate closeEvent = onCloseEvent;
        onCloseEvent = null;
        if (closeEvent != null)
        {
            closeEvent(type);
        }
    }

    public void BackClick()
    {
        Close(-1);
    }
}
