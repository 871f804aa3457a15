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

	/// <summary>
	/// Leaves every field at its default, including m_Received false.
	/// </summary>
	public DailyEventsReward(){}
	
	public DailyEventsReward(int id, int time, RewardType reward1, int amount1, RewardType reward2, int amount2)
	{
		this.m_ID = id;
		this.m_Time = time;
		this.m_Reward1 = reward1;
		this.m_Amount1 = amount1;
		this.m_Reward2 = reward2;
		this.m_Amount2 = amount2;
		// A new reward always starts unclaimed.
		this.m_Received = false;
	}
}
