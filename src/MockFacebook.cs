/*
 * Implements BLFacebook without any network access. Login does nothing, and GetFriends returns a
 * new fixed list of four entries that all share the same picture name.
 */
using System.Collections.Generic;
using UnityEngine;
using Database.Objects;

public class MockFacebook : BLFacebook 
{
	const string defaultPicture = "carimbo";

	PlayerConfig m_PlayerConfig;

	public MockFacebook(PlayerConfig config) 
	{
		m_PlayerConfig = config;
	}

	public bool IsLoggedIn() 
	{
		return m_PlayerConfig.MusicEnabled;
	}

	public void Login() 
	{
	}

	public List<FacebookUserData> GetFriends() 
	{
		return new List<FacebookUserData>() 
		{
			new FacebookUserData("Jordan", 26413, defaultPicture),
			new FacebookUserData("Casey", 3434, defaultPicture),
			new FacebookUserData("Riley", 3232, defaultPicture),
			new FacebookUserData("Taylor", 2500, defaultPicture)
		};
	}
}
