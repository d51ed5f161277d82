/// <summary>
/// What the loading scene hands the level, and the round's outcome.
/// </summary>
public static class StaticVariables {
	public static string text, createdDayOfWeek, tweetID, aviURL;
	public static int retweetCount, hashtagCount;
	public static bool playerFailed, playerWon, gameOver;
}
