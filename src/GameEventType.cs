/// <summary>
/// 事件类型：存档里按数值保存，只能在末尾添加
/// </summary>
public enum GameEventType
{
    event_tips = 0,
    event_bornevent = 1,
    event_selfBirthday = 2,
    event_fatherbirthday = 3,
    event_motherbirthday = 4,
    event_kakaBirthday = 5,
    event_palyAds = 6,
    event_faxiandixiaqing = 7,
    event_jidusettle = 8,
    event_nextjidu = 9,
    event_dushu = 10,
    event_yuyuereward = 11,
    event_manyuejiu = 12,
    event_selfadult = 13,
    event_birthchild = 14,
    event_guangjie = 15,
    event_kaixue = 16,
    event_linghuaqian = 17,
    event_zhengchong = 18,
    event_parentschaojia = 19,
    event_dajia = 20,
    /// <summary>
    /// A new event type goes after event_waiyu as 22; renumbering or removing a member would make
    /// saved events load as another type.
    /// </summary>
    event_waiyu = 21,
}
