/// <summary>
/// 输入框回调：type 0 确认修改，1 没有修改；返回 0 关闭输入框
/// </summary>
public delegate int InputInfoBoxDelegate(int type, string inputStr);
