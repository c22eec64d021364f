/// <summary>
/// 界面状态
/// </summary>
public enum GameState
{
    /// <summary>
    /// Plain consecutive values from 0 to 6, one for each screen; none of them combines others.
    /// </summary>
    GameState_mainUI = 0,
    GameState_funcUI = 1,
    GameState_roomUI = 2,
    GameState_departmentUI = 3,
    GameState_chengJiuUI = 4,
    GameState_settUI = 5,
    GameState_zichanUI = 6,
}
