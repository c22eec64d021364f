/*
 * Value struct pairing a WorkTermType with an integer amount, num.
 */
using UnityEngine;

public struct WorkTermInfo
{
	public WorkTermType worktermtype;
	public int num;

	public WorkTermInfo(WorkTermType type, int v)
	{
		worktermtype = type;
		num = v;
	}

}
