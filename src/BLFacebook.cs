/*
 * Interface for a Facebook service: login state, a login call and the friend list.
 */
using System.Collections.Generic;

public interface BLFacebook
{
    bool IsLoggedIn();

    List<FacebookUserData> GetFriends();

    void Login();
}
