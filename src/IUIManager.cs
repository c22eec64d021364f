/// <summary>
/// 界面接口
/// </summary>
public interface IUIManager
{
    void Init();
    void Show();
    void Hide();
}
