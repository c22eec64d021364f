/*
 * Value struct pairing a WorkActivityType with name and description strings, set by its
 * constructor.
 */
using UnityEngine;

public struct WorkActivityStruct
{
	public WorkActivityType type;
	public string name;
	public string des;

	public WorkActivityStruct(WorkActivityType _type, string _name, string _des)
	{
		type = _type;
		name = _name;
		des = _des;
	}
}
