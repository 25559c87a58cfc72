/*
 * Leaderboard IDs for normal and kids modes, held both as fixed constants in GPGSIds and as a
 * serializable pair of strings.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public static class GPGSIds
{
    public const string leaderboard_normal_mode_leaderboard = "YOUR_NORMAL_MODE_LEADERBOARD_ID";
    public const string leaderboard_kids_mode_leaderboard = "YOUR_KIDS_MODE_LEADERBOARD_ID";
}

[System.Serializable]
public struct LeaderboardIDs
{
    public string normalMode;
    public string kidsMode;
}
