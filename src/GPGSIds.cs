/// <summary>
/// Holds the Play Games leaderboard id as a const, so the compiler writes this string into every
/// place that uses the name.
/// </summary>
public static class GPGSIds
{
	public const string leaderboard_leaderboards = "YOUR_LEADERBOARD_ID";
}
