namespace GameServer
{
    /// <summary>
    /// The package id of each request; the game server reads the same numbers.
    /// </summary>
    public enum RequestTypes
    {
        INSTALLATION_REQUEST = 1,
        RUN_RESULT = 2,
        FB_REGISTER = 3,
        FRIENDS_SCORES = 4
    }
}
