/*
 * Value struct pairing a ChengJiuType with name and description strings.
 */
using UnityEngine;

public struct ChengJiuInfoStruct
{
	public ChengJiuType type;
	public string name;
	public string des;

	public ChengJiuInfoStruct(ChengJiuType _type, string _name, string _des)
	{
		type = _type;
		name = _name;
		des = _des;
	}
}
