/// <summary>
/// 发布平台
/// </summary>
public enum MyPlatformType
{
    Platform_Tap = 0,
    Platform_haouyou = 1,
    Platform_Ios = 2,
    Platform_4399 = 3,
}
