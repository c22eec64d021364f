/*
 * While IsBegin is set and the pop-up box is hidden, each frame passes the current day to the
 * event manager. The day advances only when UpdateEvent returns false, and landing on quarter day
 * 1 calls FinishToNextJiDu.
 */
using UnityEngine;

/// <summary>
/// 回合驱动：季度进行中每帧处理当天的事件，有弹框时等待，当天没有事件就过一天；
/// 季度的90天过完后结束回合
/// </summary>
public class TurnBased : MonoBehaviour
{
    public bool IsBegin { get; set; }

    public void InitInfo()
    {
        IsBegin = false;
    }

    public void Reset()
    {
        IsBegin = false;
    }

    void Update()
    {
        if (!IsBegin || Game.Instance.PopBox.gameObject.activeSelf)
        {
            return;
        }
        GameDataManager data = Game.GameDataManager;
        int day = data.Day;
        if (data.GameEventM.UpdateEvent(day))
        {
            return;
        }
        data.Day = day + 1;
        if (data.GetTimeInfo().jiduday == 1)
        {
            Game.Instance.FinishToNextJiDu();
        }
    }
}
