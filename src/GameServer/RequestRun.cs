/*
 * Reports a finished run to the server. The constructor copies the run's times, distance, coins,
 * zombie total, combo counts and rank ID, and GetXmlRequest turns them into tags. A response
 * accepted by the base class hands the startTime echoed by the server to the callback.
 */
using System;
using Database.Objects;

namespace GameServer
{
	public class RequestRun : BaseRequest
	{
		private Func<string, bool> callbackFunc;
		private string startTime;
		private string endTime;
		private int distance;
		private int coins;
		private int zombies;
        private int m_RankID;
		public int[] zombiesCombo = new int[Enum.GetNames (typeof(ZombieKillerTitle)).Length - 1];

        public RequestRun(Database.Objects.Run run, Func<string, bool> callbackFunc)
			: base((int) RequestTypes.RUN_RESULT)
		{
			this.callbackFunc = callbackFunc;
			this.startTime = run.startTime;
			this.endTime = run.endTime;
			this.distance = run.distance;
			this.coins = run.coins;
			this.zombies = run.zombies;
			// This replaces the array built by the field initializer with the run's own array, so
			// the number of combo tags follows the run's array length.
			this.zombiesCombo = run.zombiesCombo;
            this.m_RankID = run.Rank.ID;
        }
			
        public override string GetXmlRequest ()
        {
            AddFakeXmlTag ("startTime", startTime);
            AddFakeXmlTag ("endTime", endTime);
            AddFakeXmlTag ("distance", distance.ToString ());
            AddFakeXmlTag ("coins", coins.ToString ());
            AddFakeXmlTag ("zombies", zombies.ToString ());

            for (int i = 0; i < zombiesCombo.Length; i++) 
            {
                // Writes one tag per array slot, named by index: a three-element array yields
                // zombieCombo_0, zombieCombo_1 and zombieCombo_2.
                AddFakeXmlTag ("zombieCombo_" + i, zombiesCombo[i].ToString ());
            }

            AddFakeXmlTag("rankID", m_RankID.ToString());
            AddFakeXmlTag("serverVersion", 1f.ToString());
            return base.GetXmlRequest();
        }
			
		public override bool OnResponse (System.Xml.XmlNode node)
		{
			if (base.OnResponse (node)) 
			{
				callbackFunc(node["startTime"].InnerText);
				return true;
			}
			return false;
		}
	}
}
