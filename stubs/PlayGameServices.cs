// Stand-in for Google Play Games (PlayGameServices, GPGManager): a local player signs in at once,
// each board keeps its best score, and leaderboards and achievements are logged.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;

	internal static void authenticated(string playerName)
	{
		if (authenticationSucceededEvent != null) authenticationSucceededEvent(playerName);
	}
}

public static class PlayGameServices
{
	static string player;
	static Dictionary<string, long> best = new Dictionary<string, long>();
	static HashSet<string> unlocked = new HashSet<string>();

	/// <summary>
	/// All four arguments are ignored and only the local player, best scores and achievements are
	/// cleared, whereas the plugin's init passes the app id and options on to Google Play Games.
	/// </summary>
	public static void init(string appId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews)
	{
		player = null;
		best.Clear();
		unlocked.Clear();
	}

	public static void authenticate()
	{
		player = Environment.UserName;
		Debug.Log("play games: signed in " + player);
		GPGManager.authenticated(player);
	}

	public static bool isSignedIn()
	{
		return player != null;
	}

	public static void submitScore(string leaderboardId, long score)
	{
		long old;
		if (!best.TryGetValue(leaderboardId, out old) || score > old) best[leaderboardId] = score;
	}

	public static void showLeaderboard(string leaderboardId)
	{
		long score;
		Debug.Log("leaderboard " + leaderboardId + ": " + (best.TryGetValue(leaderboardId, out score) ? player + " " + score : "no scores"));
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		if (unlocked.Add(achievementId)) Debug.Log("achievement unlocked: " + achievementId);
	}
}
