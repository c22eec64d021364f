/// <summary>
/// 成就奖励类型：钱，或寿命（月）
/// </summary>
public enum RewardType
{
    RewardType_money = 0,
    RewardType_life = 1,
}
