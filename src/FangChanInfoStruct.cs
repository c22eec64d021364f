/*
 * Value struct pairing a FangChanType with a long price and name and description strings.
 */
using UnityEngine;

public struct FangChanInfoStruct
{
public FangChanType type;
	public long price;
	public string name;
	public string des;

	public FangChanInfoStruct(FangChanType _type, long _price, string _name, string _des)
	{
		type = _type;
		price = _price;
		name = _name;
		des = _des;
	}
}
