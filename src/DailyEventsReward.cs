/*
 * Plain data record for one daily challenge: its id, time, two reward types with their amounts,
 * and whether it was received. The full constructor always starts m_Received at false.
 */
using Util;
using Subsystems.Advertisement;

public class DailyEventsReward
{
	public int m_ID;
	public int m_Time;
	public RewardType m_Reward1;
	public int m_Amount1;
	public RewardType m_Reward2;
	public int m_Amount2;
	public bool m_Received;

	public DailyEventsReward(){}
	
	public DailyEventsReward(int challengeId, int challengeTime, RewardType coinAward1, int coin1, RewardType coinAward2, int coin2)
	{
		this.m_ID = challengeId;
		this.m_Time = challengeTime;
		this.m_Reward1 = coinAward1;
		this.m_Amount1 = coin1;
		this.m_Reward2 = coinAward2;
		this.m_Amount2 = coin2;
		this.m_Received = false;
	}
}
