namespace Database.Objects
{
	/// <summary>
	/// One entry of the friends' ranking; Highscore is the number as the server sent it.
	/// </summary>
	public class FBFriend
	{
		public string FacebookID;
		public string Name;
		public string Highscore;

		public FBFriend(string facebookId, string name, string score)
		{
			FacebookID = facebookId;
			Name = name;
			Highscore = score;
		}

		public bool ItsMe()
		{
			return FacebookID == BaseData.playerConfig.FacebookID;
		}
	}
}
