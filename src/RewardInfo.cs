/// <summary>
/// 成就奖励：钱，或寿命（月）
/// </summary>
public struct RewardInfo
{
    public RewardType type;
    public long rewardvalue;
}
