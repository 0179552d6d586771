/*
 * Receives the Play Games messages sent to the object it sits on (sign-in and sign-out buttons,
 * leaderboard buttons, level start buttons, cars, the global time sum, debug overlays) and
 * forwards each to GPSingleton.Instance.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class GameCenterScores : MonoBehaviour
{
	// The boards ReportScore and LoadRank2 both know, by level code.
	private string[] levels = {"global", "mall", "suburbia", "cemetery", "highway", "square", "oldtown", "desert", "arena", "airport"};

	public virtual void ConnectToPlayService()
	{
		GPSingleton.Instance.Initialize();
	}

	public virtual void DisConnectFromPlayService()
	{
		GPSingleton.Instance.SignOut();
	}

	public virtual void ShowLeaderboard(string leaderboard)
	{
		GPSingleton.Instance.ShowScores(leaderboard);
	}

	public virtual void SubmitAchievement(string achievementID)
	{
		GPSingleton.Instance.ReportAchievementProgress(achievementID, 100f);
	}

	// Sent by zombieKill just before Score.ZombieScore counts the kill, so the kill is added here;
	// every kill is one percent.
	public virtual void IncrementZombieAchievement()
	{
		GPSingleton.Instance.ReportAchievementProgress("achievement_zombies", PlayerPrefs.GetInt("ZombieKillCount") + 1);
	}

	// Only a known board: ReportScore would send another code's time to the board used last.
	public virtual void SubmitScoreByLevelName()
	{
		if (System.Array.IndexOf(levels, Application.loadedLevelName) >= 0)
			GPSingleton.Instance.ReportScore(Application.loadedLevelName + "_time");
	}

	// Reports every board, then loads one rank back (Fetch goes on to the next board each call).
	public virtual void SubmitAllScores()
	{
		foreach (string level in levels)
			GPSingleton.Instance.ReportScore(level + "_time");
		GPSingleton.Instance.Fetch();
	}

	public virtual void AchievementDoubleCheck()
	{
		GPSingleton.Instance.CheckAchievementProgress("achievement_" + PlayerPrefs.GetString("Levelname"));
	}

	public virtual void AchievementStatus()
	{
		GPSingleton.Instance.LoadAchievements();
	}
}
