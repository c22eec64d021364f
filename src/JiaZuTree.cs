/*
 * Builds the family tree one generation per row. It starts from FamilyManager's root person, and
 * each row holds that generation plus their spouses. The next row is made from all children of the
 * people in the current row. The rows go into a ScroViewList as JiaZuCellInfo items, and
 * OnUpdateCellInfo fills each visible cell with its generation number, head count and names. Init
 * must run before UpdateInfo so that the list and its callback exist.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 族谱：从家族的根开始，一代一行，每代是本代的人和他们的配偶，下一代是他们的子女
/// </summary>
public class JiaZuTree : MonoBehaviour
{
    private ScroViewList layerScroList;

    public void Init()
    {
        layerScroList = transform.Find("list").GetComponent<ScroViewList>();
        layerScroList.InitInfo();
        layerScroList.onUpdateDelegate = OnUpdateCellInfo;
    }

    public void UpdateInfo()
    {
        List<CellDataInfo> layerList = new List<CellDataInfo>();
        List<CellDataInfo> peopleList = new List<CellDataInfo>();
        PeopleInfo root = Game.GameDataManager.FamilyM.GetRootPeopleInfo();
        if (root != null)
        {
            peopleList.Add(root);
        }
        // The loop stops when a generation has no children; with no root the list stays empty and
        // an empty tree is shown.
        while (0 < peopleList.Count)
        {
            JiaZuCellInfo layer = new JiaZuCellInfo();
            layer.Layer = layerList.Count;
            List<CellDataInfo> children = new List<CellDataInfo>();
            foreach (PeopleInfo info in peopleList)
            {
                layer.AddPeoPleInfo(info);
                PeopleInfo spouse = info.Spouse();
                if (spouse != null)
                {
                    layer.AddPeoPleInfo(spouse);
                }
                // Dead children are kept (false). Only the blood relative's own children are
                // gathered, so a spouse's children by someone else do not appear.
                info.GetChildrenList(ref children, false);
            }
            layerList.Add(layer);
            peopleList = children;
        }
        layerScroList.UpdateShow(layerList, true);
    }

    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        JiaZuCellInfo layer = (JiaZuCellInfo)dataInfo;
        List<PeopleInfo> list = new List<PeopleInfo>();
        layer.GetPeopleList(ref list);
        List<string> names = new List<string>();
        foreach (PeopleInfo info in list)
        {
            string name = info.GetName();
            if (info.IsDead())
            {
                name = string.Format(LgManager.GetLgById(468), name);
            }
            names.Add(name);
        }
        // The generation is shown 1-based, so Layer 0, the root row, prints as 1.
        cell.transform.Find("text1").GetComponent<Text>().text = string.Format(LgManager.GetLgById(469), layer.Layer + 1, layer.GetPeopleNum());
        cell.transform.Find("text2").GetComponent<Text>().text = string.Join("  ", names);
    }
}
