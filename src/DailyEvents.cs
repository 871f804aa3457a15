/*
 * Keeps the daily challenges and the daily reward streak in the player inventory, both built from
 * XML data loaded through ResourceManager. Init must run first: it parses both documents and reads
 * the reset interval and the reward delays. CheckReset compares those values with the UTC
 * timestamps stored in the inventory. Each reset method reloads its document, clears the matching
 * list, rebuilds it from the entries and saves. CompletedEventsCount merges both lists into one
 * count.
 */
using UnityEngine;
using System;
using System.Xml;
using Subsystems.Dlc;
using Subsystems.Advertisement;

public static class DailyEvents
{
    public static XmlDocument m_XmlDailyChallengesData;
    public static XmlDocument m_XmlDailyRewardsData;

    /// <summary>
    /// Minutes between challenge resets, read from the first child of dailyChallengeData.
    /// </summary>
    public static int RUNNING_RESET_TIME;
    /// <summary>
    /// Reward window bounds in hours, from the first two children of dailyRewardData: a check
    /// between min and max after the last reward advances the streak, and past max the streak
    /// restarts.
    /// </summary>
    public static TimeSpan WEEK_REWARD_MIN_DELAY;
    public static TimeSpan WEEK_REWARD_MAX_DELAY;

    public static void Init()
    {
        m_XmlDailyChallengesData = new XmlDocument();
        m_XmlDailyChallengesData.LoadXml(Subsystems.Dlc.ResourceManager.LoadDataFile("event_daily_challenges"));

        // ChildNodes[0] is the interval itself, and the challenge entries follow from index 1,
        // which the rebuild loop relies on.
        RUNNING_RESET_TIME = Int32.Parse(m_XmlDailyChallengesData["dailyChallengeData"].ChildNodes[0].InnerText);

        m_XmlDailyRewardsData = new XmlDocument();
        m_XmlDailyRewardsData.LoadXml(Subsystems.Dlc.ResourceManager.LoadDataFile("event_daily_reward"));

        WEEK_REWARD_MIN_DELAY = TimeSpan.FromHours(Int32.Parse(m_XmlDailyRewardsData["dailyRewardData"].ChildNodes[0].InnerText));
        WEEK_REWARD_MAX_DELAY = TimeSpan.FromHours(Int32.Parse(m_XmlDailyRewardsData["dailyRewardData"].ChildNodes[1].InnerText));
    }

    public static void CheckReset()
    {
        // An empty reward list means no streak was ever built, so it is filled before the time
        // checks below.
        if (BaseData.inventory.DailyRewards.Count == 0)
        {
            ResetDailyRewards();
        }

        // Example: with a 1440-minute interval and a reset stamped at 08:00 UTC, the challenges
        // are rebuilt on the first check after 08:00 the next day.
        if (BaseData.inventory.DailyChallengesReset.AddMinutes(RUNNING_RESET_TIME) < DateTime.UtcNow)
        {
            ResetDailyChallengesRewards();
        }

        // Example: with delays of 20 and 48 hours and a last reward at noon, a check 50 hours
        // later restarts the streak at 1, a check 30 hours later advances it and restamps the
        // time, and a check 10 hours later changes nothing.
        if (DateTime.UtcNow > BaseData.inventory.m_DailyRewardsLastReceived.Add(WEEK_REWARD_MAX_DELAY))
        {
            ResetDailyRewards();
            BaseData.inventory.m_DailyRewardsSequence = 1;
            BaseData.inventory.Save();
        }
        else if (DateTime.UtcNow >= BaseData.inventory.m_DailyRewardsLastReceived.Add(DailyEvents.WEEK_REWARD_MIN_DELAY)
            && DateTime.UtcNow <= BaseData.inventory.m_DailyRewardsLastReceived.Add(DailyEvents.WEEK_REWARD_MAX_DELAY))
        {
            // Restamping the time starts the next window, so one window advances the sequence at
            // most once.
            BaseData.inventory.m_DailyRewardsSequence++;
            BaseData.inventory.m_DailyRewardsLastReceived = DateTime.UtcNow;
            BaseData.inventory.Save();
        }
    }

    public static void ResetDailyChallengesRewards()
    {
        BaseData.inventory.DailyChallengesRewards.Clear();
        BaseData.inventory.DailyChallengesReset = DateTime.UtcNow;
        BaseData.inventory.m_DailyChallengesElapsedTime = 0f;

        m_XmlDailyChallengesData.LoadXml(Subsystems.Dlc.ResourceManager.LoadDataFile("event_daily_challenges"));

        RUNNING_RESET_TIME = Int32.Parse(m_XmlDailyChallengesData["dailyChallengeData"].ChildNodes[0].InnerText);

        // Each entry needs id, runningTimeInSeconds, rewardType1/2 and rewardAmount1/2 elements; a
        // missing element or non-numeric text throws and leaves the list partly filled and
        // unsaved.
        for (int i = 1; i < m_XmlDailyChallengesData["dailyChallengeData"].ChildNodes.Count; ++i)
        {
            BaseData.inventory.DailyChallengesRewards.Add(new DailyEventsReward(
                challengeId: Int32.Parse(m_XmlDailyChallengesData["dailyChallengeData"].ChildNodes[i]["id"].InnerText),
                challengeTime: Int32.Parse(m_XmlDailyChallengesData["dailyChallengeData"].ChildNodes[i]["runningTimeInSeconds"].InnerText),
                coinAward1: (RewardType)Int32.Parse(m_XmlDailyChallengesData["dailyChallengeData"].ChildNodes[i]["rewardType1"].InnerText),
                coin1: Int32.Parse(m_XmlDailyChallengesData["dailyChallengeData"].ChildNodes[i]["rewardAmount1"].InnerText),
                coinAward2: (RewardType)Int32.Parse(m_XmlDailyChallengesData["dailyChallengeData"].ChildNodes[i]["rewardType2"].InnerText),
                coin2: Int32.Parse(m_XmlDailyChallengesData["dailyChallengeData"].ChildNodes[i]["rewardAmount2"].InnerText)));
        }

        BaseData.inventory.Save();
    }

    public static void ResetDailyRewards()
    {
        // Sequence 0 with a fresh timestamp starts a new streak; CheckReset then sets it to 1 when
        // the old streak expired.
        BaseData.inventory.m_DailyRewardsSequence = 0;
        BaseData.inventory.m_DailyRewardsLastReceived = DateTime.UtcNow;
        BaseData.inventory.DailyRewards.Clear();

        m_XmlDailyRewardsData.LoadXml(Subsystems.Dlc.ResourceManager.LoadDataFile("event_daily_reward"));

        DailyEvents.WEEK_REWARD_MIN_DELAY = TimeSpan.FromHours(Int32.Parse(m_XmlDailyRewardsData["dailyRewardData"].ChildNodes[0].InnerText));
        DailyEvents.WEEK_REWARD_MAX_DELAY = TimeSpan.FromHours(Int32.Parse(m_XmlDailyRewardsData["dailyRewardData"].ChildNodes[1].InnerText));

        // Entries start at index 2 because the first two children are the delays; daily rewards
        // have no running time, so challengeTime is 0.
        for (int i = 2; i < m_XmlDailyRewardsData["dailyRewardData"].ChildNodes.Count; ++i)
        {
            BaseData.inventory.DailyRewards.Add(new DailyEventsReward(
                challengeId: Int32.Parse(m_XmlDailyRewardsData["dailyRewardData"].ChildNodes[i]["id"].InnerText),
                challengeTime: 0,
                coinAward1: (RewardType)Int32.Parse(m_XmlDailyRewardsData["dailyRewardData"].ChildNodes[i]["rewardType1"].InnerText),
                coin1: Int32.Parse(m_XmlDailyRewardsData["dailyRewardData"].ChildNodes[i]["rewardAmount1"].InnerText),
                coinAward2: (RewardType)Int32.Parse(m_XmlDailyRewardsData["dailyRewardData"].ChildNodes[i]["rewardType2"].InnerText),
                coin2: Int32.Parse(m_XmlDailyRewardsData["dailyRewardData"].ChildNodes[i]["rewardAmount2"].InnerText)));
        }
        BaseData.inventory.Save();
    }

    /// <summary>
    /// Example: sequence 3, one received daily reward and two unreceived challenges whose m_Time is
    /// at or below the elapsed time give 3 - 1 + 2 = 4.
    /// </summary>
    public static int CompletedEventsCount()
    {
        int result = BaseData.inventory.m_DailyRewardsSequence;

		foreach (DailyEventsReward item in BaseData.inventory.DailyRewards)
        {
            if (item.m_Received == true)
            {
                --result;
            }
        }

		foreach (DailyEventsReward item in BaseData.inventory.DailyChallengesRewards)
        {
            if (item.m_Received == false && BaseData.inventory.m_DailyChallengesElapsedTime >= item.m_Time)
            {
                ++result;
            }
        }

        return result;
    }
}
