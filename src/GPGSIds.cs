/// <summary>
/// Static holder for a leaderboard id string constant named leaderboard_kills.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_kills = "LEADERBOARD_ID_PLACEHOLDER";
}
