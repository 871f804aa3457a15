/// <summary>
/// Holds one friend entry's display name, score and picture string, all settable after
/// construction.
/// </summary>
public class FacebookUserData
{
	public FacebookUserData(string name, int score, string picture)
	{
		Name = name;
		Score = score;
		Picture = picture;
	}

	public string Name { get; set; }
	public int Score { get; set; }
	public string Picture { get; set; }
}
