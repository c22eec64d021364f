/// <summary>
/// 弹框内容：标题、内容、最多3个按钮和关闭按钮。
/// 按钮回调 onClickEvent(下标)，关闭按钮是 -1；返回 0 关闭弹框，返回 1 保持打开
/// </summary>
public class PopBoxInfo
{
    /// <summary>
    /// type is 0..2 for the buttons or -1 for close. PopBox only tests for 0, so any other return
    /// value keeps the box open.
    /// </summary>
    public delegate int MyDelegate(int type);

    public string title = string.Empty;
    public string des = string.Empty;
    /// <summary>
    /// Three slots, one per PopBox button; slots left null or empty hide their button.
    /// </summary>
    public string[] btnTitle = new string[3];
    public MyDelegate onClickEvent;

    // 显示时把内容记到报告里
    public bool isReport = true;
    public bool isShowClose = false;
    public bool isShowMoney = false;

    public PopBoxInfo(string des)
    {
        this.des = des;
    }
}
