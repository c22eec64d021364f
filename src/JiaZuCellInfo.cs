/*
 * Holds PeopleInfo entries keyed by their PeoPleID, adds them singly or from a CellDataInfo list,
 * and appends them to caller-supplied lists.
 */
using System.Collections.Generic;

public class JiaZuCellInfo : CellDataInfo
{
    private Dictionary<int, PeopleInfo> peopleDict = new Dictionary<int, PeopleInfo>();

    public int Layer { get; set; }

    public JiaZuCellInfo() { }

    public int GetPeopleNum()
    {
        return peopleDict.Count;
    }

    public void AddPeoPleList(ref List<CellDataInfo> listinfo)
    {
        for (int i = 0; i < listinfo.Count; i++)
        {
            // Each element must be a PeopleInfo at runtime, or the cast throws
            // InvalidCastException.
            this.AddPeoPleInfo((PeopleInfo)listinfo[i]);
        }
    }

    public void AddPeoPleInfo(PeopleInfo peoinfo)
    {
        int peopleId = peoinfo.PeoPleID;
        // When an id is already present, the later entry is ignored and the first one stays.
        if (!peopleDict.ContainsKey(peopleId))
        {
            peopleDict.Add(peopleId, peoinfo);
        }
    }

    /// <summary>
    /// Appends to the given list without clearing it.
    /// </summary>
    public void GetPeopleList(ref List<PeopleInfo> peopellist)
    {
        foreach (PeopleInfo item in peopleDict.Values)
        {
            peopellist.Add(item);
        }
    }

    public void GetPeopleList(ref List<CellDataInfo> peopellist)
    {
        foreach (PeopleInfo item in peopleDict.Values)
        {
            peopellist.Add(item);
        }
    }
}
