/*
 * Value struct pairing a GeneType with name and description strings.
 */
using UnityEngine;

public struct GeneInfoStruct
{
	public GeneType type;
	public string name;
	public string des;

	public GeneInfoStruct(GeneType _type, string _name, string _des)
	{
		type = _type;
		name = _name;
		des = _des;
	}
}
