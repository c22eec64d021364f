/// <summary>
/// 数据管理接口
/// </summary>
public interface IGameManager
{
    void InitInfo();
}
