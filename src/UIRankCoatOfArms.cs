/*
 * Shows a rank's icon, named level_ plus the rank ID (ID 3 gives level_3), and its localized name
 * in upper case; the animated icon is optional.
 */
using UnityEngine;

public class UIRankCoatOfArms : MonoBehaviour
{
    public UISprite rankIcon;
    public UILabel rankName;
	public UISprite rankIconAnimated;
	
	public void Init(MilitaryRank rank)
	{
		rankIcon.spriteName = "level_" + rank.ID;
        if (rankIconAnimated != null)
        {
            rankIconAnimated.spriteName = "level_" + rank.ID;
        }
        rankName.text = Localization.Get(rank.Name).ToUpper();
	}
}
