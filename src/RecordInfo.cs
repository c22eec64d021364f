/*
 * Stores one typed record as three integers and round-trips it through XML. Save writes the enum
 * as its integer value with d0 to d2 as attributes, and Open parses those four attributes back.
 */
using UnityEngine;
using System.Xml;
using System.Security.Cryptography;

public struct RecordInfo
{
	public RecordType recordtype;
	public int data_0;
	public int data_1;
	public int data_2;

	public string GetString()
	{
		if (recordtype == RecordType.RecordType_school)
		{
			int starttime = data_0;
			SchoolType schoolType = (SchoolType)data_1;
			// The end time is data_0 plus the day count that GetSchoolDay returns for the school
			// type held in data_1.
			int endtime = data_0 + PeopleInfoEnum.GetSchoolDay(schoolType);
			int schoolLvl = data_2;
			return string.Format(LgManager.GetLgById(264), LgManager.GetTimeInfo(starttime), LgManager.GetTimeInfo(endtime), PeopleInfoEnum.GetSchoolNameStr(schoolType, schoolLvl));
		}
		// Any other record type yields an empty string.
		return string.Empty;
	}

	public string Save()
	{
		return string.Format("<record type=\"{0}\" d0=\"{1}\" d1=\"{2}\" d2=\"{3}\"></record>",(int)recordtype,data_0,data_1,data_2);
	}

	public void Open(XmlElement elm)
	{
		recordtype = (RecordType)int.Parse(elm.GetAttribute("type"));
		data_0 = int.Parse(elm.GetAttribute("d0"));
		data_1 = int.Parse(elm.GetAttribute("d1"));
		data_2 = int.Parse(elm.GetAttribute("d2"));

	}
}
