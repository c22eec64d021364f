/*
 * Value struct pairing a PeoAttr with a float amount.
 */
using UnityEngine;

public struct PeoAttrInfo
{
	public PeoAttr peoAttr;
	public float num;

	public PeoAttrInfo(PeoAttr _attr, float _v)
	{
		peoAttr = _attr;
		num = _v;
	}
}
