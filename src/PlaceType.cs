/// <summary>
/// 地点：0..26 是 placename 表里的省市，代码里只按数值使用
/// </summary>
public enum PlaceType
{
}
