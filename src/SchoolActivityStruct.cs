/*
 * Value struct pairing a SchoolActivityType with name and description strings, set by its
 * constructor.
 */
using UnityEngine;

public struct SchoolActivityStruct
{
	public SchoolActivityType type;
	public string name;
	public string des;

	public SchoolActivityStruct(SchoolActivityType _type, string _name, string _des)
	{
		type = _type;
		name = _name;
		des = _des;
	}
}
