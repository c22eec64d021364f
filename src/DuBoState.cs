/// <summary>
/// 赌博状态
/// </summary>
public enum DuBoState
{
    DuBoState_ready = 0,
    DuBoState_ing = 1,
    DuBoState_end = 2,
}
